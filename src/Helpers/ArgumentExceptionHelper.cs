using System;
using System.Runtime.CompilerServices;

namespace ReactiveUI.Binding.Helpers;

/// <summary>
/// Provides argument checks that throw the matching <see cref="ArgumentException"/>.
/// </summary>
internal static class ArgumentExceptionHelper
{
    /// <summary>
    /// Throws an <see cref="ArgumentNullException"/> if <paramref name="argument"/> is <see langword="null"/>.
    /// </summary>
    /// <param name="argument">The argument to check.</param>
    /// <param name="paramName">The name of the parameter that <paramref name="argument"/> was passed to.</param>
    /// <exception cref="ArgumentNullException"><paramref name="argument"/> is <see langword="null"/>.</exception>
    public static void ThrowIfNull(object? argument, [CallerArgumentExpression(nameof(argument))] string? paramName = null)
    {
        if (argument is null)
        {
            throw new ArgumentNullException(paramName);
        }
    }
}
