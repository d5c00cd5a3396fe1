namespace Obdatec
{
    /// <summary>
    /// Carries the native int value.
    /// </summary>
    public enum CDKeyState
    {
    }
}
