using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ReactiveUI.Binding;

namespace BindingHooks.Example;

/// <summary>
/// Walks a person's address city path, reads a change notice and keys property changes.
/// </summary>
public static class Program
{
    /// <summary>
    /// Runs the example.
    /// </summary>
    public static void Main()
    {
        BindingHookProperty[] cityPath =
        [
            BindingHookProperty.Create<Person, Address?>(p => p.Address, () => p => p.Address),
            BindingHookProperty.Create<Address, string>(a => a.City, () => a => a.City),
        ];
        var ann = new Person("Ann", new Address("Paris"));

        Console.WriteLine("Walk:");
        new BindingHookPath(ann, cityPath).Accept(new PrintingVisitor());

        Console.WriteLine("Walk over a person with no address:");
        new BindingHookPath(new Person("Bob", null), cityPath).Accept(new PrintingVisitor());

        var change = cityPath[0].Read(ann, out _);
        Console.WriteLine($"Notice: sender {change.Sender}, expression {change.Expression}, value {change.Value}");

        var changed = new HashSet<ObservablePropertyTarget> { new(ann, "Address") };
        Console.WriteLine($"Same owner and name found: {changed.Contains(new(ann, "Address"))}");
        Console.WriteLine($"Equal-looking other owner found: {changed.Contains(new(ann with { }, "Address"))}");
    }

    /// <summary>
    /// Prints each step's expression and value.
    /// </summary>
    private sealed class PrintingVisitor : IBindingHookPropertyVisitor
    {
        /// <inheritdoc/>
        public void Visit<TOwner, TValue>(TOwner owner, Expression<Func<TOwner, TValue>> expression, TValue value) =>
            Console.WriteLine($"  {expression} = {value?.ToString() ?? "null"}");
    }
}

/// <summary>
/// A person with an optional address.
/// </summary>
/// <param name="Name">The name.</param>
/// <param name="Address">The address.</param>
public sealed record Person(string Name, Address? Address);

/// <summary>
/// An address in a city.
/// </summary>
/// <param name="City">The city.</param>
public sealed record Address(string City);
