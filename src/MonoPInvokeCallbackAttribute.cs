using System;

#pragma warning disable 169

/// <summary>Callback for IL2CPP AOT definitions.</summary>
public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    /// <summary>Custom callback used when converting a native function pointer back into a valid delegate.</summary>
    public MonoPInvokeCallbackAttribute(Type type)
    { }
}

#pragma warning restore 169
