/*
 * Delegates converting an input into an output value, untyped or with generic types.
 */
using System;

namespace LitJson
{
    internal delegate Object ImporterFunc (Object input);
    public delegate TValue ImporterFunc<TJson, TValue> (TJson input);
}
