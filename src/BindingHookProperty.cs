using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using ReactiveUI.Binding.Helpers;

namespace ReactiveUI.Binding;

/// <summary>
/// Represents a binding hook path property.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[DebuggerDisplay("BindingHookProperty")]
public sealed class BindingHookProperty
{
    /// <summary>
    /// Both delegates come from one Accessors instance, so Read and Visit share the same getter and
    /// expression factory.
    /// </summary>
    private readonly ChangeReader _read;
    private readonly Func<object, IBindingHookPropertyVisitor, bool, object?> _visit;

    /// <summary>
    /// Initializes a new instance of the <see cref="BindingHookProperty"/> class.
    /// </summary>
    /// <param name="read">
    /// The change-reading delegate of this <see cref="BindingHookProperty"/>.
    /// </param>
    /// <param name="visit">
    /// The visiting delegate of this <see cref="BindingHookProperty"/>.
    /// </param>
    private BindingHookProperty(
        ChangeReader read,
        Func<object, IBindingHookPropertyVisitor, bool, object?> visit)
    {
        _read = read;
        _visit = visit;
    }

    /// <summary>
    /// Represents a method used to retrieve a notification for a property change from a path instance.
    /// </summary>
    /// <param name="owner">The input owner object.</param>
    /// <param name="value">The value of the property before the change.</param>
    /// <returns>A <see cref="ObservedChange{T, TValue}"/> token that can be used to keep track of detailed notification info.</returns>
    private delegate ObservedChange<object, object?> ChangeReader(object owner, out object value);

    /// <summary>
    /// Creates a new <see cref="BindingHookProperty"/> instance for the input parameters.
    /// </summary>
    /// <typeparam name="TOwner">The type of the owner object.</typeparam>
    /// <typeparam name="TValue">The type of the property to access.</typeparam>
    /// <param name="read">The getter for the current property being accessed.</param>
    /// <param name="expression">The <see cref="Expression"/> instance used to extract property info.</param>
    /// <returns>A new <see cref="BindingHookProperty"/> instance.</returns>
    /// <exception cref="ArgumentNullException">read.</exception>
    /// <exception cref="ArgumentNullException">expression.</exception>
    public static BindingHookProperty Create<TOwner, TValue>(
        Func<TOwner, TValue> read,
        Func<Expression<Func<TOwner, TValue>>> expression)
    {
        ArgumentExceptionHelper.ThrowIfNull(read);
        ArgumentExceptionHelper.ThrowIfNull(expression);

        // The generic Accessors captures the typed delegates so the untyped object-based delegates
        // can cast back to TOwner at call time.
        var accessors = new Accessors<TOwner, TValue>(read, expression);

        return new(accessors.Read, accessors.Visit);
    }

    /// <summary>
    /// Gets a value that indicates the getter of this <see cref="BindingHookProperty"/> instance.
    /// </summary>
    /// <returns>The value of the current property.</returns>
    /// <param name="owner">The owner of the current property.</param>
    /// <param name="value">The value of the property before the notification.</param>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public ObservedChange<object, object?> Read(object owner, out object value) => _read(owner, out value);

    /// <summary>
    /// Visits the current property via the requested visitor and returns the next instance in the path, if needed.
    /// </summary>
    /// <param name="owner">The owner of the current property to visit.</param>
    /// <param name="visitor">The property visitor to use to visit the current property.</param>
    /// <param name="ownsNext">Whether or not the returned value is necessary to load the next instance in the path.</param>
    /// <returns>The value of the current path property, if <paramref name="ownsNext"/> is <see langword="true"/>; otherwise, <see langword="null"/>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal object? Visit(object owner, IBindingHookPropertyVisitor visitor, bool ownsNext) => _visit(owner, visitor, ownsNext);

    /// <summary>
    /// Provides accessors (getter and visitor) for a specific property in a specific type.
    /// </summary>
    /// <typeparam name="TOwner">The type of the owner object.</typeparam>
    /// <typeparam name="TValue">The type of the property to access.</typeparam>
    /// <remarks>
    /// Initializes a new instance of the <see cref="Accessors{TOwner,TValue}"/> class.
    /// </remarks>
    /// <param name="read">The getter for the current property being accessed.</param>
    /// <param name="expression">The <see cref="Expression"/> instance used to extract property info.</param>
    private sealed class Accessors<TOwner, TValue>(Func<TOwner, TValue> read, Func<Expression<Func<TOwner, TValue>>> expression)
    {
        /// <summary>
        /// Gets the current value for the property on the specified target and the parent observed change.
        /// </summary>
        /// <returns>The value of the current property.</returns>
        /// <param name="owner">The owner of the current property.</param>
        /// <param name="value">The value of the property before the notification.</param>
        public ObservedChange<object, object?> Read(object owner, out object value)
        {
            // The null-forgiving operator only quiets the compiler; a null property value still
            // comes back through the out parameter.
            value = read((TOwner)owner)!;

            // The expression factory is invoked on every read, so each notice carries its own Body
            // rather than a cached one.
            return new(owner, expression().Body, value);
        }

        /// <summary>
        /// Visits the current property via a target visitor and returns the next instance in the path, if needed.
        /// </summary>
        /// <param name="owner">The owner of the current property to visit.</param>
        /// <param name="visitor">The property visitor to use to visit the current property.</param>
        /// <param name="ownsNext">Whether or not the returned value is necessary to load the next instance in the path.</param>
        /// <returns>The value of the current path property, if <paramref name="ownsNext"/> is <see langword="true"/>; otherwise, <see langword="null"/>.</returns>
        public object? Visit(object owner, IBindingHookPropertyVisitor visitor, bool ownsNext)
        {
            // The cast throws InvalidCastException if the owner is not a TOwner, for example when
            // the previous property's value has a different runtime type.
            var typedOwner = (TOwner)owner;
            var value = read(typedOwner);

            // The visitor always sees the value, even on the last property where it is not
            // returned.
            visitor.Visit(typedOwner, expression(), value);

            // A null here also ends the walk in BindingHookPath.Accept, the same as a null
            // property value would.
            return ownsNext ? value : null;
        }
    }
}
