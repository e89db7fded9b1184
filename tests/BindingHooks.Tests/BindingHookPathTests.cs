using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Xunit;

namespace ReactiveUI.Binding.Tests;

/// <summary>
/// Tests for <see cref="BindingHookPath"/>.
/// </summary>
public class BindingHookPathTests
{
    private static readonly BindingHookProperty[] PersonCity =
    [
        BindingHookProperty.Create<Person, Address?>(p => p.Address, () => p => p.Address),
        BindingHookProperty.Create<Address, string?>(a => a.City, () => a => a.City),
    ];

    /// <summary>
    /// Each step's owner, expression and value reach the visitor in order, the last step included.
    /// </summary>
    [Fact]
    public void AcceptVisitsEachStepInOrder()
    {
        var address = new Address { City = "Paris" };
        var person = new Person { Address = address };
        var path = new BindingHookPath(person, PersonCity);
        var visitor = new RecordingVisitor();

        path.Accept(visitor);

        Assert.Equal(2, path.Count);
        Assert.Equal(
            [(person, "p => p.Address", address), (address, "a => a.City", "Paris")],
            visitor.Visits);
    }

    /// <summary>
    /// A null value ends the walk after its step, and a path of no steps visits nothing.
    /// </summary>
    [Fact]
    public void AcceptStopsAfterNullValueAndVisitsNothingForEmptyPath()
    {
        var person = new Person();
        var visitor = new RecordingVisitor();

        new BindingHookPath(person, PersonCity).Accept(visitor);
        Assert.Equal([(person, "p => p.Address", null)], visitor.Visits);

        visitor.Visits.Clear();
        new BindingHookPath(person, []).Accept(visitor);
        Assert.Empty(visitor.Visits);
    }

    /// <summary>
    /// A null visitor is refused, naming the parameter.
    /// </summary>
    [Fact]
    public void AcceptRefusesNullVisitor() =>
        Assert.Equal("visitor", Assert.Throws<ArgumentNullException>(() => new BindingHookPath(new Person(), PersonCity).Accept(null!)).ParamName);

    /// <summary>
    /// A visitor that records each visit as its owner, expression text and value.
    /// </summary>
    private sealed class RecordingVisitor : IBindingHookPropertyVisitor
    {
        /// <summary>
        /// Gets the recorded visits.
        /// </summary>
        public List<(object? Owner, string Expression, object? Value)> Visits { get; } = [];

        /// <inheritdoc/>
        public void Visit<TOwner, TValue>(TOwner owner, Expression<Func<TOwner, TValue>> expression, TValue value) =>
            Visits.Add((owner, expression.ToString(), value));
    }
}
