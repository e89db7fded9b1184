using System;
using System.Linq.Expressions;

namespace ReactiveUI.Binding;

/// <summary>
/// Visits the properties of a <see cref="BindingHookPath"/>; the caller implements it and hands it to
/// <see cref="BindingHookPath.Accept(IBindingHookPropertyVisitor)"/>.
/// </summary>
public interface IBindingHookPropertyVisitor
{
    /// <summary>
    /// Visits one property of the path.
    /// </summary>
    /// <typeparam name="TOwner">The type of the owner object.</typeparam>
    /// <typeparam name="TValue">The type of the property.</typeparam>
    /// <param name="owner">The owner of the property.</param>
    /// <param name="expression">The expression that accesses the property.</param>
    /// <param name="value">The current value of the property.</param>
    void Visit<TOwner, TValue>(TOwner owner, Expression<Func<TOwner, TValue>> expression, TValue value);
}
