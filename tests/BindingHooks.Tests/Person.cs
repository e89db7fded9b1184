namespace ReactiveUI.Binding.Tests;

/// <summary>
/// A person, the root of the tests' paths.
/// </summary>
public sealed class Person
{
    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    public string? Name { get; set; }

    /// <summary>
    /// Gets or sets the address.
    /// </summary>
    public Address? Address { get; set; }
}

/// <summary>
/// An address, the middle of the tests' paths.
/// </summary>
public sealed class Address
{
    /// <summary>
    /// Gets or sets the city.
    /// </summary>
    public string? City { get; set; }
}
