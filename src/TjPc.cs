namespace Obdatec
{
    /// <summary>
    /// Inherits only no-ops, so on PC no event is sent.
    /// </summary>
    class TjPc : TjBase
    {
    }
}
