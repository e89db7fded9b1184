using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace ReactiveUI.Binding;

/// <summary>
/// An owner and property name tuple that keeps track of property changes.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[System.Diagnostics.DebuggerDisplay("ObservablePropertyTarget: {Owner}.{PropertyName}")]
public readonly struct ObservablePropertyTarget(object owner, string propertyName) : IEquatable<ObservablePropertyTarget>
{
    /// <summary>
    /// Gets the owner of the property.
    /// </summary>
    public object Owner { get; } = owner;

    /// <summary>
    /// Gets the name of the property.
    /// </summary>
    public string PropertyName { get; } = propertyName;

    /// <summary>
    /// Equals operator.
    /// </summary>
    /// <param name="left">Left side.</param>
    /// <param name="right">Right side.</param>
    /// <returns><c>true</c> if objects are considered to be equal; otherwise <c>false</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator ==(ObservablePropertyTarget left, ObservablePropertyTarget right) => left.Equals(right);

    /// <summary>
    /// Not equals operator.
    /// </summary>
    /// <param name="left">Left side.</param>
    /// <param name="right">Right side.</param>
    /// <returns><c>true</c> if objects are not considered to be equal; otherwise <c>false</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool operator !=(ObservablePropertyTarget left, ObservablePropertyTarget right) => !left.Equals(right);

    /// <inheritdoc/>
    public bool Equals(ObservablePropertyTarget other) => ReferenceEquals(Owner, other.Owner) && string.Equals(PropertyName, other.PropertyName, StringComparison.Ordinal);

    /// <inheritdoc />
    public override bool Equals(object obj) => obj is ObservablePropertyTarget other && Equals(other);

    /// <inheritdoc />
    public override int GetHashCode() => RuntimeHelpers.GetHashCode(Owner) ^ StringComparer.Ordinal.GetHashCode(PropertyName);
}
