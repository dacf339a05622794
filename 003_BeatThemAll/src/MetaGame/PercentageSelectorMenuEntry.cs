/*
 * A sealed, int-valued SelectorMenuEntry that has one member of its own: a constructor taking a
 * minimum, a maximum and a step.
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
    /// Obsolete makes every use of this type raise a compiler warning. The message asks for these
    /// subclasses to become fields on SelectorMenuEntry.
    /// </summary>
    [Obsolete("TODO: Enlever les subclass de SelectorMenuEntry, ajouter des fields sur SelectorMenuEntry à la place")]
    public sealed class PercentageSelectorMenuEntry : SelectorMenuEntry<int>
    {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PercentageSelectorMenuEntry(int minValue, int maxValue, int stepValue)
        {
        }
    }
}
