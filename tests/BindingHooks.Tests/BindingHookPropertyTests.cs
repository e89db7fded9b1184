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
}
