/*
 * An internal class that has no members and does nothing.
 */
namespace Obdatec{
    class IosBridge{
    }
}
