using Xunit;

namespace ReactiveUI.Binding.Tests;

/// <summary>
/// Tests for <see cref="ObservablePropertyTarget"/>.
/// </summary>
public class ObservablePropertyTargetTests
{
    /// <summary>
    /// The same owner instance and name are equal with the same hash.
    /// </summary>
    [Fact]
    public void SameOwnerAndNameAreEqual()
    {
        var owner = new object();
        var left = new ObservablePropertyTarget(owner, "Name");
        var right = new ObservablePropertyTarget(owner, "Name");

        Assert.True(left == right);
        Assert.True(left.Equals((object)right));
        Assert.Equal(left.GetHashCode(), right.GetHashCode());
    }

    /// <summary>
    /// Another owner instance with the same contents, or a name that differs only in case, is not equal.
    /// </summary>
    [Fact]
    public void OtherOwnerInstanceOrNameCaseIsNotEqual()
    {
        var owner = new Owner("A");
        var target = new ObservablePropertyTarget(owner, "Name");

        Assert.True(target != new ObservablePropertyTarget(new Owner("A"), "Name"));
        Assert.True(target != new ObservablePropertyTarget(owner, "name"));
    }

    /// <summary>
    /// An owner whose equality is by contents.
    /// </summary>
    /// <param name="Name">The name.</param>
    private sealed record Owner(string Name);
}
