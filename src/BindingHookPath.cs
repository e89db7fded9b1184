using System.Diagnostics;
using ReactiveUI.Binding.Helpers;

namespace ReactiveUI.Binding;

/// <summary>
/// Represents a property path targeted by a binding hook.
/// </summary>
[DebuggerDisplay("BindingHookPath: {Count} properties")]
public sealed class BindingHookPath
{
    private readonly object _root;
    private readonly BindingHookProperty[] _properties;

    /// <summary>
    /// Initializes a new instance of the <see cref="BindingHookPath"/> class.
    /// </summary>
    /// <param name="root">The current object.</param>
    /// <param name="properties">The path properties.</param>
    public BindingHookPath(object root, BindingHookProperty[] properties)
    {
        _root = root;
        _properties = properties;
    }

    /// <summary>Gets the path length.</summary>
    public int Count => _properties.Length;

    /// <summary>
    /// Accepts the specified visitor.
    /// </summary>
    /// <param name="visitor">The property visitor.</param>
    /// <exception cref="ArgumentNullException">visitor.</exception>
    public void Accept(IBindingHookPropertyVisitor visitor)
    {
        ArgumentExceptionHelper.ThrowIfNull(visitor);

        var current = _root;
        // Stops at the first null value, so later properties are never visited; a path of length 0
        // visits nothing.
        for (var i = 0; i < _properties.Length && current is not null; i++)
        {
            // Only the last property is told it owns nothing next, so it returns null and the loop
            // ends after visiting it.
            current = _properties[i].Visit(current, visitor, i < _properties.Length - 1);
        }
    }
}
