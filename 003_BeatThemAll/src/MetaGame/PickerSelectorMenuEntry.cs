/*
 * A sealed, int-valued SelectorMenuEntry with only a parameterless constructor; all of its
 * selection behavior comes from SelectorMenuEntry<int>.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using CommonLib.BinarySerializationAttributes;
using CommonLib;
using CommonLib.Collections;
using CommonLib.Coordinates;
using CommonLib.EventArgs;
using CommonLib.Exceptions;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// Carries the same Obsolete flag as PercentageSelectorMenuEntry, so each use warns at compile
    /// time.
    /// </summary>
    [Obsolete("TODO: Enlever les subclass de SelectorMenuEntry, ajouter des fields sur SelectorMenuEntry à la place")]
    public sealed class PickerSelectorMenuEntry : SelectorMenuEntry<int>
    {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PickerSelectorMenuEntry()
        {
        }
    }
}
