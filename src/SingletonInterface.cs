namespace Obdatec.Extend
{
    /// <summary>
    /// Marks a manager singleton.
    /// </summary>
    public interface SingletonInterface<T>
    {
    }
}
