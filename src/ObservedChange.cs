using System.Linq.Expressions;

namespace ReactiveUI.Binding;

/// <summary>
/// A notification for a property change: the sender, the expression of the property and its value.
/// </summary>
/// <typeparam name="TSender">The type of the sender.</typeparam>
/// <typeparam name="TValue">The type of the value.</typeparam>
/// <param name="sender">The object that owns the property.</param>
/// <param name="expression">The expression that accesses the property.</param>
/// <param name="value">The value of the property.</param>
public sealed class ObservedChange<TSender, TValue>(TSender sender, Expression? expression, TValue value)
{
    /// <summary>
    /// Gets the object that owns the property.
    /// </summary>
    public TSender Sender { get; } = sender;

    /// <summary>
    /// Gets the expression that accesses the property.
    /// </summary>
    public Expression? Expression { get; } = expression;

    /// <summary>
    /// Gets the value of the property.
    /// </summary>
    public TValue Value { get; } = value;
}
