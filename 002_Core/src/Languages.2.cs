using UnityEngine;

/// <summary>
/// The values index the supported languages.
/// </summary>
public enum Languages
{
    English,
    /// <summary>
    /// Num must stay last so that its value equals the language count.
    /// </summary>
    Num, // Keep this last
}
