using System;
using System.Linq.Expressions;
using Xunit;

namespace ReactiveUI.Binding.Tests;

/// <summary>
/// Tests for <see cref="BindingHookProperty"/>.
/// </summary>
public class BindingHookPropertyTests
{
    /// <summary>
    /// A null getter or expression factory is refused, naming the parameter.
    /// </summary>
    [Fact]
    public void CreateRefusesNullGetterAndExpressionFactory()
    {
        Func<string, int> read = s => s.Length;
        Func<Expression<Func<string, int>>> expression = () => s => s.Length;

        Assert.Equal("read", Assert.Throws<ArgumentNullException>(() => BindingHookProperty.Create(null!, expression)).ParamName);
        Assert.Equal("expression", Assert.Throws<ArgumentNullException>(() => BindingHookProperty.Create(read, null!)).ParamName);
    }

    /// <summary>
    /// A notice carries the owner, the member expression and the value, and a null value comes back null.
    /// </summary>
    [Fact]
    public void ReadReturnsNoticeWithOwnerMemberExpressionAndValue()
    {
        var property = BindingHookProperty.Create<Person, string?>(p => p.Name, () => p => p.Name);
        var person = new Person { Name = "Ann" };

        var change = property.Read(person, out var value);

        Assert.Same(person, change.Sender);
        Assert.Equal("Name", Assert.IsAssignableFrom<MemberExpression>(change.Expression).Member.Name);
        Assert.Equal("Ann", value);
        Assert.Equal(value, change.Value);

        change = property.Read(new Person(), out value);
        Assert.Null(value);
        Assert.Null(change.Value);
    }
}
