/*
 * Parameterless factory delegate returning an IJsonWrapper, for code that builds wrappers on
 * demand.
 */
namespace LitJson
{
    public delegate IJsonWrapper WrapperFactory ();
}
