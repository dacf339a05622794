/*
 * A generic MenuEntry over values of type T. Its options, two callbacks typed on T (one turns a
 * value into text, one receives a value) and a reflected field with its target object are all
 * public fields, so callers set them up after construction.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using CommonLib.BinarySerializationAttributes;
using CommonLib;
using CommonLib.Collections;
using CommonLib.Coordinates;
using CommonLib.EventArgs;
using CommonLib.Exceptions;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TouchPanel = Microsoft.Xna.Framework.Input.Touch.TouchPanel;

namespace BeatThemAll.MetaGame
{
    public class SelectorMenuEntry<T> : MenuEntry
    {
        
        public delegate void ValueChangedDelegate(T p0);

        public delegate string OptionToStringDelegate(T p0);

        public List<T> optionList;
        public OptionToStringDelegate OptionToString;
        public ValueChangedDelegate valueChangedDelegate;
        public bool canUseLeftRightToChangeValue;
        public System.Reflection.FieldInfo fieldToSet;
        public object objectToSet;

        /// <summary>
        /// textKey defaults to null and is passed straight to the MenuEntry constructor.
        /// </summary>
        public SelectorMenuEntry(string textKey = null) : base(textKey)
        {
        }

        /// <summary>
        /// Value has a setter only, so the current value can't be read back through this property.
        /// </summary>
        public T Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// These are sealed overrides, so PercentageSelectorMenuEntry, PickerSelectorMenuEntry and
        /// any other subclass can't change how left and right are handled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal sealed override void on_left()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal sealed override void on_right()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void on_selected(int cId)
        {
        }
    }
}
