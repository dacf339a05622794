/*
 * Stores localized text in a two-level string dictionary under one tagged field.
 */
using CommonLib;
using System.Collections.Generic;

namespace BeatThemAll
{
    [ProtoRoot]
    public sealed class LocalizationData
    {
        [Tag(1)] public Dictionary<string, Dictionary<string, string>> textByIdByLanguage;
    }
}
