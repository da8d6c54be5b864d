/*
 * Declares MonoUpdaterEvent, a parameterless delegate with no return value.
 */
namespace Pool3D.VALVIVIO.Util
{
    public delegate void MonoUpdaterEvent();
}
