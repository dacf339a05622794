/*
 * Serializes GUI component data into protobuf wire format through a ProtoWriter, with one private
 * static Write overload per type, chosen at compile time by the static type of the argument. Each
 * overload writes its fields in ascending field-number order as a header followed by a value. It
 * skips a field whose value equals its default: zero, false or null for most fields, and 1 for
 * every w component and for the B pair of GuiScaleWithValueData. Nested records (the transition of
 * GuiAddedScoreData, the vertex offsets of a cutscene keyframe, and the elements of text patterns
 * and cutscene tracks) are written as protobuf groups bracketed by StartSubItem and EndSubItem on
 * the same writer. Every Instance overload, and many Data overloads, write nothing; the writer is
 * the only state the overloads share, and they only append to it.
 */
using System;
using System.Runtime.CompilerServices;
using BeatThemAll;
using ProtoBuf;
using ProtoBuf.Meta;

namespace CommonLib
{
    public sealed partial class StandaloneTypeModel : TypeModel
    {
        /// <summary>
        /// Writes Key as field 1 (varint) only when it is positive. Example: Key = 5 gives the two
        /// bytes 08 05, the tag for field 1 with wire type 0 followed by the varint 5. Key = 0 or
        /// Key = -2 writes nothing, so a reader cannot tell these values from an absent key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiOneScrollableChildByMenuEntryData data, ProtoWriter writer)
        {
            // The strict > 0 test drops negatives as well as zero, unlike the != 0 tests in other
            // overloads. Written through WriteInt32 as a varint, a negative int32 is sign-extended
            // to 64 bits and would take ten bytes.
            if (data.Key > 0)
            {
                writer.WriteFieldHeader(1, WireType.Variant);
                writer.WriteInt32(data.Key);
            }
        }

        /// <summary>
        /// Writes no field and never reads data, so a null argument passes without error and this
        /// type adds zero bytes. NoInlining, here as on every overload, stops the runtime from
        /// inlining the method into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiOneScrollableChildByMenuEntryInstance data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiEndlessScrollMenuEntryData data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiEndlessScrollMenuEntryInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Also empty: the scissor data type writes nothing through this overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiScissorData data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// No member of Rect_s is written here, so none of its values reaches the stream through
        /// this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(Rect_s data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiScissorInstance data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiNodeSpawnerData data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiNodeSpawnerInstance data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiPlayerNodeData data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiPlayerNodeInstance data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiHideIfUnassignedData data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiHideIfUnassignedInstance data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiColorSwitchData data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Writes the enum value as field 1 and the four float components of color as fields 2 to
        /// 5, each with wire type 5 (four bytes, little-endian). Example: value = 2 and color = (1,
        /// 0, 0, 1) give 08 02 15 00 00 80 3F. The y and z components are skipped because they are
        /// zero, and w is skipped because it equals 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiColorSwitchData.ColorState data, ProtoWriter writer)
        {
            // The enum is compared with 0 and cast to int, so its numeric value goes on the wire,
            // not its name. A member with a negative underlying value would be written as a
            // ten-byte varint.
            if (data.value != 0)
            {
                writer.WriteFieldHeader(1, WireType.Variant);
                writer.WriteInt32((int)data.value);
            }
            // The float tests are exact comparisons: -0f equals 0f and is skipped, any nonzero
            // value such as 1e-7f is written, and NaN is unequal to everything, so a NaN component
            // is always written.
            if (data.color.x != 0f)
            {
                writer.WriteFieldHeader(2, WireType.Fixed32);
                writer.WriteSingle(data.color.x);
            }
            if (data.color.y != 0f)
            {
                writer.WriteFieldHeader(3, WireType.Fixed32);
                writer.WriteSingle(data.color.y);
            }
            if (data.color.z != 0f)
            {
                writer.WriteFieldHeader(4, WireType.Fixed32);
                writer.WriteSingle(data.color.z);
            }
            // The skip value for w is 1, not 0. With w = 1 the field costs no bytes, while w = 0
            // is written as 2D 00 00 00 00, where 0x2D is the tag for field 5 with wire type 5. A
            // reader must take a missing field 5 as 1 to recover the value.
            if (data.color.w != 1f)
            {
                writer.WriteFieldHeader(5, WireType.Fixed32);
                writer.WriteSingle(data.color.w);
            }
        }

        /// <summary>
        /// Empty; the colour-switch instance adds nothing to the stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiColorSwitchInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Writes Bind as field 1 only when it is true (08 01), then Format and FormatUnit as
        /// length-delimited strings in fields 2 and 3 when they are not null. Only null is left
        /// out: an empty string is still written as a header and a zero length, for example 12 00
        /// for field 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSpinnerData data, ProtoWriter writer)
        {
            if (data.Bind)
            {
                writer.WriteFieldHeader(1, WireType.Variant);
                writer.WriteBoolean(data.Bind);
            }
            if (data.Format != null)
            {
                writer.WriteFieldHeader(2, WireType.String);
                // WriteString emits a varint byte count and then the UTF-8 bytes. Example: Format
                // = "abc" gives 12 03 61 62 63.
                writer.WriteString(data.Format);
            }
            if (data.FormatUnit != null)
            {
                writer.WriteFieldHeader(3, WireType.String);
                writer.WriteString(data.FormatUnit);
            }
        }

        /// <summary>
        /// Writes nothing for the spinner instance; data is not read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSpinnerInstance data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiHideIftrueData data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiHideIfTrueInstance data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiShowDisplayableNameData data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiShowDisplayableNameInstance data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiHideIfNotValidatedData data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiHideIfNotValidatedInstance data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiHideIfFalseData data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiHideIfFalseInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Writes StarOffset (field 1) only when it is positive, Easing (field 2) when its numeric
        /// value is nonzero, and EaseOut and EaseAll (fields 3 and 4) only when true. Example:
        /// StarOffset = 3, Easing = 0, EaseOut = true, EaseAll = false gives 08 03 18 01, since
        /// field 3 with varint type has the tag 0x18.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiXOffsetWithStarIdData data, ProtoWriter writer)
        {
            // As with Key above, zero and negative offsets are both dropped and so cannot be told
            // apart on the wire.
            if (data.StarOffset > 0)
            {
                writer.WriteFieldHeader(1, WireType.Variant);
                writer.WriteInt32(data.StarOffset);
            }
            if (data.Easing != 0)
            {
                writer.WriteFieldHeader(2, WireType.Variant);
                writer.WriteInt32((int)data.Easing);
            }
            if (data.EaseOut)
            {
                writer.WriteFieldHeader(3, WireType.Variant);
                writer.WriteBoolean(data.EaseOut);
            }
            if (data.EaseAll)
            {
                writer.WriteFieldHeader(4, WireType.Variant);
                writer.WriteBoolean(data.EaseAll);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiXOffsetWithStarIdInstance data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiChallengeStarColorData data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiChallengeStarColorInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Writes menuEntryId as field 1 when it is nonzero, then Styles and DefaultStyle as
        /// strings in fields 2 and 3 when they are not null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiHighlightIfSelectedData data, ProtoWriter writer)
        {
            // The != 0 test keeps negative ids, unlike the > 0 tests for Key and StarOffset. For
            // example, -1 is written as 08 followed by nine FF bytes and a final 01, eleven bytes
            // in all.
            if (data.menuEntryId != 0)
            {
                writer.WriteFieldHeader(1, WireType.Variant);
                writer.WriteInt32(data.menuEntryId);
            }
            if (data.Styles != null)
            {
                writer.WriteFieldHeader(2, WireType.String);
                writer.WriteString(data.Styles);
            }
            if (data.DefaultStyle != null)
            {
                writer.WriteFieldHeader(3, WireType.String);
                writer.WriteString(data.DefaultStyle);
            }
        }

        /// <summary>
        /// Writes only the four color components, as fields 1 to 4. The numbers are shifted by one
        /// against ColorState, where field 1 is the enum and x is field 2, so the two bodies cannot
        /// be read with the same layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiHighlightIfSelectedData.SelectionStyle_s data, ProtoWriter writer)
        {
            if (data.color.x != 0f)
            {
                writer.WriteFieldHeader(1, WireType.Fixed32);
                writer.WriteSingle(data.color.x);
            }
            if (data.color.y != 0f)
            {
                writer.WriteFieldHeader(2, WireType.Fixed32);
                writer.WriteSingle(data.color.y);
            }
            if (data.color.z != 0f)
            {
                writer.WriteFieldHeader(3, WireType.Fixed32);
                writer.WriteSingle(data.color.z);
            }
            // As in every colour overload here, w is omitted when it equals 1 and written for any
            // other value, including 0.
            if (data.color.w != 1f)
            {
                writer.WriteFieldHeader(4, WireType.Fixed32);
                writer.WriteSingle(data.color.w);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiHighlightIfSelectedInstance data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiHighlightOnValidationData data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiHighlightOnValidationInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Writes Idx as field 1 when it is positive, and DefaultColor as fields 2 to 5. When Idx
        /// is 0 or negative and DefaultColor is (0, 0, 0, 1), the body is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetColorIfSelectedData data, ProtoWriter writer)
        {
            if (data.Idx > 0)
            {
                writer.WriteFieldHeader(1, WireType.Variant);
                writer.WriteInt32(data.Idx);
            }
            if (data.DefaultColor.x != 0f)
            {
                writer.WriteFieldHeader(2, WireType.Fixed32);
                writer.WriteSingle(data.DefaultColor.x);
            }
            if (data.DefaultColor.y != 0f)
            {
                writer.WriteFieldHeader(3, WireType.Fixed32);
                writer.WriteSingle(data.DefaultColor.y);
            }
            if (data.DefaultColor.z != 0f)
            {
                writer.WriteFieldHeader(4, WireType.Fixed32);
                writer.WriteSingle(data.DefaultColor.z);
            }
            if (data.DefaultColor.w != 1f)
            {
                writer.WriteFieldHeader(5, WireType.Fixed32);
                writer.WriteSingle(data.DefaultColor.w);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetColorIfSelectedInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Writes controllerId as field 1 only when it is positive; zero and negative ids both
        /// produce no bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetControllerData data, ProtoWriter writer)
        {
            if (data.controllerId > 0)
            {
                writer.WriteFieldHeader(1, WireType.Variant);
                writer.WriteInt32(data.controllerId);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetControllerInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Writes two four-component values: A as fields 1 to 4 and B as fields 5 to 8. Within
        /// each, x, y and z are skipped at 0 and w at 1. Example: A = (0, 0, 0, 1) and B = (0, 0,
        /// 0, 0.5) give only 45 00 00 00 3F, which is the tag for field 8 with wire type 5 followed
        /// by 0.5f in little-endian order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetColorToControllerData data, ProtoWriter writer)
        {
            if (data.A.x != 0f)
            {
                writer.WriteFieldHeader(1, WireType.Fixed32);
                writer.WriteSingle(data.A.x);
            }
            if (data.A.y != 0f)
            {
                writer.WriteFieldHeader(2, WireType.Fixed32);
                writer.WriteSingle(data.A.y);
            }
            if (data.A.z != 0f)
            {
                writer.WriteFieldHeader(3, WireType.Fixed32);
                writer.WriteSingle(data.A.z);
            }
            if (data.A.w != 1f)
            {
                writer.WriteFieldHeader(4, WireType.Fixed32);
                writer.WriteSingle(data.A.w);
            }
            // B continues the numbering at 5. Renumbering these fields, or inserting one between A
            // and B, would make previously written data decode into different components.
            if (data.B.x != 0f)
            {
                writer.WriteFieldHeader(5, WireType.Fixed32);
                writer.WriteSingle(data.B.x);
            }
            if (data.B.y != 0f)
            {
                writer.WriteFieldHeader(6, WireType.Fixed32);
                writer.WriteSingle(data.B.y);
            }
            if (data.B.z != 0f)
            {
                writer.WriteFieldHeader(7, WireType.Fixed32);
                writer.WriteSingle(data.B.z);
            }
            if (data.B.w != 1f)
            {
                writer.WriteFieldHeader(8, WireType.Fixed32);
                writer.WriteSingle(data.B.w);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetColorToControllerInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Writes ColorStates as one length-delimited string in field 1 when it is not null. It is
        /// carried as text; nothing here splits or checks its contents.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetColorToCharSelectionData data, ProtoWriter writer)
        {
            if (data.ColorStates != null)
            {
                writer.WriteFieldHeader(1, WireType.String);
                writer.WriteString(data.ColorStates);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetColorToCharSelectionInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Writes BaseJSONFilename as string field 1 when it is not null; an empty string still
        /// produces 0A 00.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiAnimatedSpriteSpawnerData data, ProtoWriter writer)
        {
            if (data.BaseJSONFilename != null)
            {
                writer.WriteFieldHeader(1, WireType.String);
                writer.WriteString(data.BaseJSONFilename);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiAnimatedSpriteSpawnerInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Empty for this data type; no field is written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetAnimatedSpriteForPlayerSelectionData data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetAnimatedSpriteForPlayerSelectionInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Writes Format as string field 1 when it is not null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetPlayerNumberTextData data, ProtoWriter writer)
        {
            if (data.Format != null)
            {
                writer.WriteFieldHeader(1, WireType.String);
                writer.WriteString(data.Format);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetPlayerNumberTextInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Writes DefaultColor as fields 1 to 4, with the same numbers and skip values as
        /// GuiHighlightIfSelectedData.SelectionStyle_s, so the two bodies are byte-for-byte equal
        /// for equal components. An all-default colour (0, 0, 0, 1) writes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetColorIfMenuEntryIsSelectedData data, ProtoWriter writer)
        {
            if (data.DefaultColor.x != 0f)
            {
                writer.WriteFieldHeader(1, WireType.Fixed32);
                writer.WriteSingle(data.DefaultColor.x);
            }
            if (data.DefaultColor.y != 0f)
            {
                writer.WriteFieldHeader(2, WireType.Fixed32);
                writer.WriteSingle(data.DefaultColor.y);
            }
            if (data.DefaultColor.z != 0f)
            {
                writer.WriteFieldHeader(3, WireType.Fixed32);
                writer.WriteSingle(data.DefaultColor.z);
            }
            if (data.DefaultColor.w != 1f)
            {
                writer.WriteFieldHeader(4, WireType.Fixed32);
                writer.WriteSingle(data.DefaultColor.w);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetColorIfMenuEntryIsSelectedInstance data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetPlayerSlotContextData data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetPlayerSlotContextInstance data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetMenuEntryToSubMenuEntryData data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetMenuEntryToSubMenuEntryInstance data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetPositionWithPlayerCountData data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetPositionWithPlayerCountInstance data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetOffsetWithMultiSelectData data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetOffsetWithMultiSelectInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// No field of the leaderboard-context data is written here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetLeaderboardContextData data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// The nested leaderboard item type also writes nothing, so none of its values is stored
        /// through this overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetLeaderboardContextData.LeaderboardItem_s data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetLeaderboardContextInstance data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetLeaderboardEntryInfoData data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetLeaderboardEntryInfoInstance data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiHighlightIfLeaderboardIdMatchData data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiHighlightIfLeaderboardIdMatchInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Empty; the avatar-texture data contributes no bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetAvatarTextureData data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetAvatarTextureInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Writes three flags as fields 1 to 3, each only when true. All false gives an empty body,
        /// and all true gives 08 01 10 01 18 01.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiYOffsetToPlayfieldData data, ProtoWriter writer)
        {
            if (data.bottomOfStage)
            {
                writer.WriteFieldHeader(1, WireType.Variant);
                writer.WriteBoolean(data.bottomOfStage);
            }
            if (data.flipY)
            {
                writer.WriteFieldHeader(2, WireType.Variant);
                writer.WriteBoolean(data.flipY);
            }
            if (data.relative)
            {
                writer.WriteFieldHeader(3, WireType.Variant);
                writer.WriteBoolean(data.relative);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiYOffsetToPlayfieldInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Writes the components of A as fields 1 and 2, skipped at 0, and the components of B as
        /// fields 3 and 4, skipped at 1. Example: A = (0, 0) and B = (1, 1) write nothing, while B
        /// = (2, 1) writes 1D 00 00 00 40, which is field 3 with wire type 5 followed by 2.0f.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiScaleWithValueData data, ProtoWriter writer)
        {
            if (data.A.x != 0f)
            {
                writer.WriteFieldHeader(1, WireType.Fixed32);
                writer.WriteSingle(data.A.x);
            }
            if (data.A.y != 0f)
            {
                writer.WriteFieldHeader(2, WireType.Fixed32);
                writer.WriteSingle(data.A.y);
            }
            // B is compared with 1, unlike A here and unlike B in GuiOffsetWithValueData, so a
            // reader must default these two fields to 1 to recover (1, 1).
            if (data.B.x != 1f)
            {
                writer.WriteFieldHeader(3, WireType.Fixed32);
                writer.WriteSingle(data.B.x);
            }
            if (data.B.y != 1f)
            {
                writer.WriteFieldHeader(4, WireType.Fixed32);
                writer.WriteSingle(data.B.y);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiScaleWithValueInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Same shape as GuiScaleWithValueData, but every component, B included, is skipped at 0.
        /// Example: B = (1, 1) is written here as 20 bytes, where the scale version writes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiOffsetWithValueData data, ProtoWriter writer)
        {
            if (data.A.x != 0f)
            {
                writer.WriteFieldHeader(1, WireType.Fixed32);
                writer.WriteSingle(data.A.x);
            }
            if (data.A.y != 0f)
            {
                writer.WriteFieldHeader(2, WireType.Fixed32);
                writer.WriteSingle(data.A.y);
            }
            if (data.B.x != 0f)
            {
                writer.WriteFieldHeader(3, WireType.Fixed32);
                writer.WriteSingle(data.B.x);
            }
            if (data.B.y != 0f)
            {
                writer.WriteFieldHeader(4, WireType.Fixed32);
                writer.WriteSingle(data.B.y);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiOffsetWithValueInstance data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiHighlightOnValueChangeData data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiHighlightOnValueChangeInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Writes MaxRotation and RotationSpeed as float fields 1 and 2 when they are nonzero.
        /// Example: MaxRotation = 0 and RotationSpeed = 2 give 15 00 00 00 40.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiWiggleData data, ProtoWriter writer)
        {
            if (data.MaxRotation != 0f)
            {
                writer.WriteFieldHeader(1, WireType.Fixed32);
                writer.WriteSingle(data.MaxRotation);
            }
            if (data.RotationSpeed != 0f)
            {
                writer.WriteFieldHeader(2, WireType.Fixed32);
                writer.WriteSingle(data.RotationSpeed);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiWiggleInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Empty; nothing is written for this data type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiPlayToKeyData data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiPlayToKeyInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Writes three keys as varint fields 1 to 3 when they are nonzero, negatives included, and
        /// then always writes transition as a group in field 4. Even with all three keys at 0, the
        /// body holds at least the start tag 0x23 and the end tag 0x24 around the nested record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiAddedScoreData data, ProtoWriter writer)
        {
            if (data.transitionInKey != 0)
            {
                writer.WriteFieldHeader(1, WireType.Variant);
                writer.WriteInt32(data.transitionInKey);
            }
            if (data.transitionIdleKey != 0)
            {
                writer.WriteFieldHeader(2, WireType.Variant);
                writer.WriteInt32(data.transitionIdleKey);
            }
            if (data.transitionOutKey != 0)
            {
                writer.WriteFieldHeader(3, WireType.Variant);
                writer.WriteInt32(data.transitionOutKey);
            }

            // The group wire type carries no length prefix; the nested body ends at the matching
            // end-group tag for field 4, which EndSubItem writes.
            writer.WriteFieldHeader(4, WireType.StartGroup);
            // The token returned here must be passed to EndSubItem to close exactly this group.
            // Nested sub-items must close in the reverse order of opening, and skipping EndSubItem
            // leaves the group unterminated in the stream.
            var token = ProtoWriter.StartSubItem(null, writer);
            // The overload is picked by the declared type of transition, and everything it writes
            // lands between the two group tags.
            Write(data.transition, writer);
            ProtoWriter.EndSubItem(token, writer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiAddedScoreInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Writes five strings as fields 1 to 5 when they are not null, then five flags as fields 6
        /// to 10 when they are true. Example: FsmTriggerSelect = "go", Disabled = true and every
        /// other field at its default give 0A 02 67 6F 40 01, where 0x40 is the tag for field 8
        /// with varint type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetButtonData data, ProtoWriter writer)
        {
            if (data.FsmTriggerSelect != null)
            {
                writer.WriteFieldHeader(1, WireType.String);
                writer.WriteString(data.FsmTriggerSelect);
            }
            if (data.FsmTriggerDown != null)
            {
                writer.WriteFieldHeader(2, WireType.String);
                writer.WriteString(data.FsmTriggerDown);
            }
            if (data.FsmTriggerUp != null)
            {
                writer.WriteFieldHeader(3, WireType.String);
                writer.WriteString(data.FsmTriggerUp);
            }
            if (data.TriggerInputActions != null)
            {
                writer.WriteFieldHeader(4, WireType.String);
                writer.WriteString(data.TriggerInputActions);
            }
            if (data.FsmTriggerCancel != null)
            {
                writer.WriteFieldHeader(5, WireType.String);
                writer.WriteString(data.FsmTriggerCancel);
            }
            // False flags are never written, so a reader has to treat each missing flag field as
            // false.
            if (data.UpdateFocus)
            {
                writer.WriteFieldHeader(6, WireType.Variant);
                writer.WriteBoolean(data.UpdateFocus);
            }
            if (data.AutoFocus)
            {
                writer.WriteFieldHeader(7, WireType.Variant);
                writer.WriteBoolean(data.AutoFocus);
            }
            if (data.Disabled)
            {
                writer.WriteFieldHeader(8, WireType.Variant);
                writer.WriteBoolean(data.Disabled);
            }
            if (data.BlockActionsOnDisabled)
            {
                writer.WriteFieldHeader(9, WireType.Variant);
                writer.WriteBoolean(data.BlockActionsOnDisabled);
            }
            if (data.ClearFocus)
            {
                writer.WriteFieldHeader(10, WireType.Variant);
                writer.WriteBoolean(data.ClearFocus);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetButtonInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Several members share names with GuiSetButtonData but use different numbers:
        /// TriggerInputActions is field 1 here (4 there), AutoFocus 2 (7), Disabled 3 (8),
        /// BlockActionsOnDisabled 4 (9) and ClearFocus 5 (10). The two layouts are therefore not
        /// interchangeable. EventFlag follows as varint field 6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetButtonFromMenuentryData data, ProtoWriter writer)
        {
            if (data.TriggerInputActions != null)
            {
                writer.WriteFieldHeader(1, WireType.String);
                writer.WriteString(data.TriggerInputActions);
            }
            if (data.AutoFocus)
            {
                writer.WriteFieldHeader(2, WireType.Variant);
                writer.WriteBoolean(data.AutoFocus);
            }
            if (data.Disabled)
            {
                writer.WriteFieldHeader(3, WireType.Variant);
                writer.WriteBoolean(data.Disabled);
            }
            if (data.BlockActionsOnDisabled)
            {
                writer.WriteFieldHeader(4, WireType.Variant);
                writer.WriteBoolean(data.BlockActionsOnDisabled);
            }
            if (data.ClearFocus)
            {
                writer.WriteFieldHeader(5, WireType.Variant);
                writer.WriteBoolean(data.ClearFocus);
            }
            // EventFlag is tested with != 0, so a negative flag value is written as a ten-byte
            // varint after its one-byte tag.
            if (data.EventFlag != 0)
            {
                writer.WriteFieldHeader(6, WireType.Variant);
                writer.WriteInt32(data.EventFlag);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetButtonFromMenuentryInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Writes eleven two-component values, Raw and then the ten _i_jRaw members, as 22 float
        /// fields numbered 1 to 22 in the order shown: x then y for each value. Every component is
        /// skipped at 0. When all 22 fields are present the body is 117 bytes: 15 fields at five
        /// bytes each plus 7 fields at six bytes each.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetScaleIn4PData data, ProtoWriter writer)
        {
            if (data.Raw.x != 0f)
            {
                writer.WriteFieldHeader(1, WireType.Fixed32);
                writer.WriteSingle(data.Raw.x);
            }
            if (data.Raw.y != 0f)
            {
                writer.WriteFieldHeader(2, WireType.Fixed32);
                writer.WriteSingle(data.Raw.y);
            }
            // The numbering is positional: the value in position k (Raw is 0) puts x in field 2k +
            // 1 and y in field 2k + 2. For example, _1_1Raw is in position 1, so its x and y are
            // fields 3 and 4.
            if (data._1_1Raw.x != 0f)
            {
                writer.WriteFieldHeader(3, WireType.Fixed32);
                writer.WriteSingle(data._1_1Raw.x);
            }
            if (data._1_1Raw.y != 0f)
            {
                writer.WriteFieldHeader(4, WireType.Fixed32);
                writer.WriteSingle(data._1_1Raw.y);
            }
            if (data._1_2Raw.x != 0f)
            {
                writer.WriteFieldHeader(5, WireType.Fixed32);
                writer.WriteSingle(data._1_2Raw.x);
            }
            if (data._1_2Raw.y != 0f)
            {
                writer.WriteFieldHeader(6, WireType.Fixed32);
                writer.WriteSingle(data._1_2Raw.y);
            }
            if (data._1_3Raw.x != 0f)
            {
                writer.WriteFieldHeader(7, WireType.Fixed32);
                writer.WriteSingle(data._1_3Raw.x);
            }
            if (data._1_3Raw.y != 0f)
            {
                writer.WriteFieldHeader(8, WireType.Fixed32);
                writer.WriteSingle(data._1_3Raw.y);
            }
            if (data._1_4Raw.x != 0f)
            {
                writer.WriteFieldHeader(9, WireType.Fixed32);
                writer.WriteSingle(data._1_4Raw.x);
            }
            if (data._1_4Raw.y != 0f)
            {
                writer.WriteFieldHeader(10, WireType.Fixed32);
                writer.WriteSingle(data._1_4Raw.y);
            }
            if (data._2_2Raw.x != 0f)
            {
                writer.WriteFieldHeader(11, WireType.Fixed32);
                writer.WriteSingle(data._2_2Raw.x);
            }
            if (data._2_2Raw.y != 0f)
            {
                writer.WriteFieldHeader(12, WireType.Fixed32);
                writer.WriteSingle(data._2_2Raw.y);
            }
            if (data._2_3Raw.x != 0f)
            {
                writer.WriteFieldHeader(13, WireType.Fixed32);
                writer.WriteSingle(data._2_3Raw.x);
            }
            if (data._2_3Raw.y != 0f)
            {
                writer.WriteFieldHeader(14, WireType.Fixed32);
                writer.WriteSingle(data._2_3Raw.y);
            }
            if (data._2_4Raw.x != 0f)
            {
                writer.WriteFieldHeader(15, WireType.Fixed32);
                writer.WriteSingle(data._2_4Raw.x);
            }
            // From field 16 on, the tag needs two bytes: (16 << 3) | 5 = 133, which is written as
            // 85 01. Each of fields 16 to 22 therefore costs six bytes instead of five.
            if (data._2_4Raw.y != 0f)
            {
                writer.WriteFieldHeader(16, WireType.Fixed32);
                writer.WriteSingle(data._2_4Raw.y);
            }
            if (data._3_3Raw.x != 0f)
            {
                writer.WriteFieldHeader(17, WireType.Fixed32);
                writer.WriteSingle(data._3_3Raw.x);
            }
            if (data._3_3Raw.y != 0f)
            {
                writer.WriteFieldHeader(18, WireType.Fixed32);
                writer.WriteSingle(data._3_3Raw.y);
            }
            if (data._3_4Raw.x != 0f)
            {
                writer.WriteFieldHeader(19, WireType.Fixed32);
                writer.WriteSingle(data._3_4Raw.x);
            }
            if (data._3_4Raw.y != 0f)
            {
                writer.WriteFieldHeader(20, WireType.Fixed32);
                writer.WriteSingle(data._3_4Raw.y);
            }
            if (data._4_4Raw.x != 0f)
            {
                writer.WriteFieldHeader(21, WireType.Fixed32);
                writer.WriteSingle(data._4_4Raw.x);
            }
            if (data._4_4Raw.y != 0f)
            {
                writer.WriteFieldHeader(22, WireType.Fixed32);
                writer.WriteSingle(data._4_4Raw.y);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetScaleIn4PInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Empty for the flip data; no field is written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiFlipXData data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiFlipXInstance data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetCharacterToBossData data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSetCharacterToBossInstance data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiTouchableData data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiTouchableInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Writes EmptySlot as string field 1 unless it is null. The early return has the same
        /// effect as the if-blocks in the other overloads; an empty string is still written as 0A
        /// 00.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiShowRemotePlayerDisplayableNameData data, ProtoWriter writer)
        {
            if (data.EmptySlot == null)
            {
                return;
            }

            writer.WriteFieldHeader(1, WireType.String);
            writer.WriteString(data.EmptySlot);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiShowRemotePlayerDisplayableNameInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Writes nothing for the container data type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiContainerData data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiContainerInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Writes Filename as string field 1 when it is not null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSpriteData data, ProtoWriter writer)
        {
            if (data.Filename != null)
            {
                writer.WriteFieldHeader(1, WireType.String);
                writer.WriteString(data.Filename);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSpriteInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Writes three strings as fields 1 to 3 when they are not null, then wrap as field 4 only
        /// when true. Example: all strings null and wrap = true give 20 01, since field 4 with
        /// varint type has the tag 0x20.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiTextData data, ProtoWriter writer)
        {
            if (data.GuiLocString != null)
            {
                writer.WriteFieldHeader(1, WireType.String);
                writer.WriteString(data.GuiLocString);
            }
            if (data.XMLSource != null)
            {
                writer.WriteFieldHeader(2, WireType.String);
                writer.WriteString(data.XMLSource);
            }
            if (data.Terms != null)
            {
                writer.WriteFieldHeader(3, WireType.String);
                writer.WriteString(data.Terms);
            }
            if (data.wrap)
            {
                writer.WriteFieldHeader(4, WireType.Variant);
                writer.WriteBoolean(data.wrap);
            }
        }

        /// <summary>
        /// Writes two enum values as varint fields 1 and 2 when their numeric values are nonzero;
        /// both at 0 give an empty body.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiTextData.TextFx data, ProtoWriter writer)
        {
            if (data.type != 0)
            {
                writer.WriteFieldHeader(1, WireType.Variant);
                writer.WriteInt32((int)data.type);
            }
            if (data.target != 0)
            {
                writer.WriteFieldHeader(2, WireType.Variant);
                writer.WriteInt32((int)data.target);
            }
        }

        /// <summary>
        /// Writes TextFxsRaw as string field 1, then each element of TextFxsInstances as its own
        /// group in field 2, in enumeration order. A null collection and an empty one both write
        /// nothing after field 1, so a reader cannot tell them apart. With two elements whose own
        /// overload writes nothing, the output after field 1 is 13 14 13 14.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiTextData.Pattern data, ProtoWriter writer)
        {
            if (data.TextFxsRaw != null)
            {
                writer.WriteFieldHeader(1, WireType.String);
                writer.WriteString(data.TextFxsRaw);
            }

            // The member is read once into a local, and the null check and the loop then work on
            // that same reference.
            var array = data.TextFxsInstances;
            if (array != null)
            {
                foreach (var data2 in array)
                {
                    // No count is written. Each element is a separate occurrence of field 2 with
                    // its own start and end tags, and a reader rebuilds the list by collecting
                    // these occurrences in order.
                    writer.WriteFieldHeader(2, WireType.StartGroup);
                    var token = ProtoWriter.StartSubItem(null, writer);
                    Write(data2, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }

        /// <summary>
        /// Writes Key as string field 1 when it is not null, and FontAssetHash as field 2 when it
        /// is nonzero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiTextData.Insertable data, ProtoWriter writer)
        {
            if (data.Key != null)
            {
                writer.WriteFieldHeader(1, WireType.String);
                writer.WriteString(data.Key);
            }
            if (data.FontAssetHash != 0)
            {
                writer.WriteFieldHeader(2, WireType.Variant);
                // WriteUInt32 writes an unsigned varint with no sign extension, so even hashes of
                // 2^31 or more take at most five bytes, not ten. Example: 300 gives 10 AC 02.
                writer.WriteUInt32(data.FontAssetHash);
            }
        }

        /// <summary>
        /// Empty; the text instance writes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiTextInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Writes Stages as string field 1 when it is not null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiStageData data, ProtoWriter writer)
        {
            if (data.Stages != null)
            {
                writer.WriteFieldHeader(1, WireType.String);
                writer.WriteString(data.Stages);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiStageInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Writes Filename and OptFilename as string fields 1 and 2, each checked on its own, so
        /// either can be present without the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSprite2sData data, ProtoWriter writer)
        {
            if (data.Filename != null)
            {
                writer.WriteFieldHeader(1, WireType.String);
                writer.WriteString(data.Filename);
            }
            if (data.OptFilename != null)
            {
                writer.WriteFieldHeader(2, WireType.String);
                writer.WriteString(data.OptFilename);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiSprite2sInstance data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiQuadData data, ProtoWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiQuadInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Writes Mode as varint field 1 when its numeric value is nonzero, and UseUnscaledtime as
        /// field 2 only when true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiCutsceneData data, ProtoWriter writer)
        {
            if (data.Mode != 0)
            {
                writer.WriteFieldHeader(1, WireType.Variant);
                writer.WriteInt32((int)data.Mode);
            }
            if (data.UseUnscaledtime)
            {
                writer.WriteFieldHeader(2, WireType.Variant);
                writer.WriteBoolean(data.UseUnscaledtime);
            }
        }

        /// <summary>
        /// Writes type as varint field 1 when it is nonzero, then each element of keyframes as a
        /// separate group in field 2, in enumeration order. A null collection and an empty one both
        /// leave only field 1, if that is present.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiCutsceneData.CutsceneTrack data, ProtoWriter writer)
        {
            if (data.type != 0)
            {
                writer.WriteFieldHeader(1, WireType.Variant);
                writer.WriteInt32((int)data.type);
            }
            var array = data.keyframes;
            if (array != null)
            {
                foreach (var data2 in array)
                {
                    // Each element gets its own start and end tags for field 2 (0x13 and 0x14),
                    // and the nested body from the element's overload sits between them.
                    writer.WriteFieldHeader(2, WireType.StartGroup);
                    var token = ProtoWriter.StartSubItem(null, writer);
                    Write(data2, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }

        /// <summary>
        /// Writes four two-component values, a, b, c and d, as float fields 1 to 8 in x-then-y
        /// order, each skipped at 0. All zero gives an empty body, so an enclosing group holds only
        /// its start and end tags.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiCutsceneData.Keyframe.Offset data, ProtoWriter writer)
        {
            if (data.a.x != 0f)
            {
                writer.WriteFieldHeader(1, WireType.Fixed32);
                writer.WriteSingle(data.a.x);
            }
            if (data.a.y != 0f)
            {
                writer.WriteFieldHeader(2, WireType.Fixed32);
                writer.WriteSingle(data.a.y);
            }
            if (data.b.x != 0f)
            {
                writer.WriteFieldHeader(3, WireType.Fixed32);
                writer.WriteSingle(data.b.x);
            }
            if (data.b.y != 0f)
            {
                writer.WriteFieldHeader(4, WireType.Fixed32);
                writer.WriteSingle(data.b.y);
            }
            if (data.c.x != 0f)
            {
                writer.WriteFieldHeader(5, WireType.Fixed32);
                writer.WriteSingle(data.c.x);
            }
            if (data.c.y != 0f)
            {
                writer.WriteFieldHeader(6, WireType.Fixed32);
                writer.WriteSingle(data.c.y);
            }
            if (data.d.x != 0f)
            {
                writer.WriteFieldHeader(7, WireType.Fixed32);
                writer.WriteSingle(data.d.x);
            }
            if (data.d.y != 0f)
            {
                writer.WriteFieldHeader(8, WireType.Fixed32);
                writer.WriteSingle(data.d.y);
            }
        }

        /// <summary>
        /// Writes Time, transitionDt and easeType as fields 2 to 4 when they are nonzero, then
        /// always writes vertexOffsets as a group in field 5. This method writes no field 1.
        /// Example: Time = 0.5 and the other scalars at 0, with a vertexOffsets overload that
        /// writes nothing, give 15 00 00 00 3F 2B 2C.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiCutsceneData.Keyframe data, ProtoWriter writer)
        {
            if (data.Time != 0f)
            {
                writer.WriteFieldHeader(2, WireType.Fixed32);
                writer.WriteSingle(data.Time);
            }
            if (data.transitionDt != 0f)
            {
                writer.WriteFieldHeader(3, WireType.Fixed32);
                writer.WriteSingle(data.transitionDt);
            }
            if (data.easeType != 0)
            {
                writer.WriteFieldHeader(4, WireType.Variant);
                writer.WriteInt32((int)data.easeType);
            }

            // The group is written unconditionally, so the keyframe body always contains at least
            // the start tag 0x2B and the end tag 0x2C for field 5.
            writer.WriteFieldHeader(5, WireType.StartGroup);
            var token = ProtoWriter.StartSubItem(null, writer);
            // The overload is chosen by the declared type of vertexOffsets; whatever it writes
            // becomes the body of the field-5 group.
            Write(data.vertexOffsets, writer);
            ProtoWriter.EndSubItem(token, writer);
        }

        /// <summary>
        /// Writes startColor as fields 1 to 4 and endColor as fields 5 to 8, with x, y and z
        /// skipped at 0 and w at 1, then the enum type as varint field 9. Two colours of (0, 0, 0,
        /// 1) and type 0 give an empty body.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiCutsceneData.Keyframe.Color data, ProtoWriter writer)
        {
            if (data.startColor.x != 0f)
            {
                writer.WriteFieldHeader(1, WireType.Fixed32);
                writer.WriteSingle(data.startColor.x);
            }
            if (data.startColor.y != 0f)
            {
                writer.WriteFieldHeader(2, WireType.Fixed32);
                writer.WriteSingle(data.startColor.y);
            }
            if (data.startColor.z != 0f)
            {
                writer.WriteFieldHeader(3, WireType.Fixed32);
                writer.WriteSingle(data.startColor.z);
            }
            if (data.startColor.w != 1f)
            {
                writer.WriteFieldHeader(4, WireType.Fixed32);
                writer.WriteSingle(data.startColor.w);
            }
            if (data.endColor.x != 0f)
            {
                writer.WriteFieldHeader(5, WireType.Fixed32);
                writer.WriteSingle(data.endColor.x);
            }
            if (data.endColor.y != 0f)
            {
                writer.WriteFieldHeader(6, WireType.Fixed32);
                writer.WriteSingle(data.endColor.y);
            }
            if (data.endColor.z != 0f)
            {
                writer.WriteFieldHeader(7, WireType.Fixed32);
                writer.WriteSingle(data.endColor.z);
            }
            if (data.endColor.w != 1f)
            {
                writer.WriteFieldHeader(8, WireType.Fixed32);
                writer.WriteSingle(data.endColor.w);
            }
            if (data.type != 0)
            {
                writer.WriteFieldHeader(9, WireType.Variant);
                writer.WriteInt32((int)data.type);
            }
        }

        /// <summary>
        /// Writes the method and axis enums as fields 1 and 2, the startScale and endScale pairs as
        /// fields 3 to 6, the centering flag as field 7, and scaleUp and scaleDown as fields 8 and
        /// 9. The scale pairs are skipped at 0, not 1, so a scale of (1, 1) is written as ten
        /// bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiCutsceneData.Keyframe.Scale data, ProtoWriter writer)
        {
            if (data.method != 0)
            {
                writer.WriteFieldHeader(1, WireType.Variant);
                writer.WriteInt32((int)data.method);
            }
            if (data.axis != 0)
            {
                writer.WriteFieldHeader(2, WireType.Variant);
                writer.WriteInt32((int)data.axis);
            }
            if (data.startScale.x != 0f)
            {
                writer.WriteFieldHeader(3, WireType.Fixed32);
                writer.WriteSingle(data.startScale.x);
            }
            if (data.startScale.y != 0f)
            {
                writer.WriteFieldHeader(4, WireType.Fixed32);
                writer.WriteSingle(data.startScale.y);
            }
            if (data.endScale.x != 0f)
            {
                writer.WriteFieldHeader(5, WireType.Fixed32);
                writer.WriteSingle(data.endScale.x);
            }
            if (data.endScale.y != 0f)
            {
                writer.WriteFieldHeader(6, WireType.Fixed32);
                writer.WriteSingle(data.endScale.y);
            }
            if (data.centerWithRespectToThis)
            {
                writer.WriteFieldHeader(7, WireType.Variant);
                writer.WriteBoolean(data.centerWithRespectToThis);
            }
            if (data.scaleUp != 0f)
            {
                writer.WriteFieldHeader(8, WireType.Fixed32);
                writer.WriteSingle(data.scaleUp);
            }
            if (data.scaleDown != 0f)
            {
                writer.WriteFieldHeader(9, WireType.Fixed32);
                writer.WriteSingle(data.scaleDown);
            }
        }

        /// <summary>
        /// Writes three sizes as float fields 1 to 3 when they are nonzero, color as fields 4 to 7
        /// (w skipped at 1), and fade as field 8 only when true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiCutsceneData.Keyframe.Cursor data, ProtoWriter writer)
        {
            if (data.cornerSize != 0f)
            {
                writer.WriteFieldHeader(1, WireType.Fixed32);
                writer.WriteSingle(data.cornerSize);
            }
            if (data.edgeSize != 0f)
            {
                writer.WriteFieldHeader(2, WireType.Fixed32);
                writer.WriteSingle(data.edgeSize);
            }
            if (data.unscaledEdgeSize != 0f)
            {
                writer.WriteFieldHeader(3, WireType.Fixed32);
                writer.WriteSingle(data.unscaledEdgeSize);
            }
            if (data.color.x != 0f)
            {
                writer.WriteFieldHeader(4, WireType.Fixed32);
                writer.WriteSingle(data.color.x);
            }
            if (data.color.y != 0f)
            {
                writer.WriteFieldHeader(5, WireType.Fixed32);
                writer.WriteSingle(data.color.y);
            }
            if (data.color.z != 0f)
            {
                writer.WriteFieldHeader(6, WireType.Fixed32);
                writer.WriteSingle(data.color.z);
            }
            if (data.color.w != 1f)
            {
                writer.WriteFieldHeader(7, WireType.Fixed32);
                writer.WriteSingle(data.color.w);
            }
            if (data.fade)
            {
                writer.WriteFieldHeader(8, WireType.Variant);
                writer.WriteBoolean(data.fade);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiCutsceneInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Writes animationName as string field 1 when it is not null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiAnimatedSpriteData data, ProtoWriter writer)
        {
            if (data.animationName != null)
            {
                writer.WriteFieldHeader(1, WireType.String);
                writer.WriteString(data.animationName);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiAnimatedSpriteInstance data, ProtoWriter writer)
        {
        }

        /// <summary>
        /// Writes Tex as string field 1, UsePixelUVs as field 2 when true, and the four
        /// non-instance values as float fields 3 to 6 when they are nonzero. Example: Tex = null,
        /// UsePixelUVs = false, NonInstanceWidth = 1 and the rest 0 give 2D 00 00 80 3F.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiTexturedQuadData data, ProtoWriter writer)
        {
            if (data.Tex != null)
            {
                writer.WriteFieldHeader(1, WireType.String);
                writer.WriteString(data.Tex);
            }
            if (data.UsePixelUVs)
            {
                writer.WriteFieldHeader(2, WireType.Variant);
                writer.WriteBoolean(data.UsePixelUVs);
            }
            if (data.NonInstanceU != 0f)
            {
                writer.WriteFieldHeader(3, WireType.Fixed32);
                writer.WriteSingle(data.NonInstanceU);
            }
            if (data.NonInstanceV != 0f)
            {
                writer.WriteFieldHeader(4, WireType.Fixed32);
                writer.WriteSingle(data.NonInstanceV);
            }
            if (data.NonInstanceWidth != 0f)
            {
                writer.WriteFieldHeader(5, WireType.Fixed32);
                writer.WriteSingle(data.NonInstanceWidth);
            }
            if (data.NonInstanceHeight != 0f)
            {
                writer.WriteFieldHeader(6, WireType.Fixed32);
                writer.WriteSingle(data.NonInstanceHeight);
            }
        }

        /// <summary>
        /// Empty like the other instance overloads; the textured-quad instance writes no bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GuiTexturedQuadInstance data, ProtoWriter writer)
        {
        }
    }
}
