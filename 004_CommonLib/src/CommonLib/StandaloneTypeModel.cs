/*
 * Encodes game, GUI, font, graphics-config and profiler objects into protobuf wire format, with
 * one private static Write overload per type that pushes field headers and values straight into
 * the ProtoWriter it is given. The compiler picks the overload from the argument's static type.
 * Nested members go to the member type's MssWrite or to WriteObject, and collections of nested
 * values become groups: a StartGroup header and StartSubItem open each one, and EndSubItem closes
 * it. These methods touch no field of the class, so bytes come out in exactly the order the calls
 * run. GUI component data and instance values are split by is-chains that give each concrete
 * subtype its own field number.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using BeatThemAll;
using static BeatThemAll.AnimatedSprite;
using BeatThemAll.Gameplay;
using CommonLib;
using Microsoft.Xna.Framework;
using ProtoBuf;
using ProtoBuf.Meta;
using FixVector2_s = CommonLib.FixVec2;
using FixVector3_s = CommonLib.FixVec3;
using FixColor_s = CommonLib.Color_s;
using FixColor4_s = CommonLib.Color_s;
using FixQuaternion_s = Microsoft.Xna.Framework.Quaternion;
using FixMatrix_s = CommonLib.Matrix4x4;

namespace CommonLib;

public sealed partial class StandaloneTypeModel : TypeModel
{

    /// <summary>
    /// Only Color is written, and this method adds no header of its own, so any field number for it
    /// comes from the Color_s writer. The NoInlining attribute, here and on every Write below,
    /// tells the JIT to keep each method as a separate call instead of copying its body into
    /// callers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(FeedbackInstance_s value, ProtoBuf.ProtoWriter writer)
    {
         FixColor4_s.MssWrite(value.Color, writer);
    }
    /// <summary>
    /// Sixteen members are written back to back and no header comes from this method itself, so the
    /// order of the calls is the order of the bytes: swapping two lines changes the output even
    /// when every value is unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(ParticleEmitterInstance_s value, ProtoBuf.ProtoWriter writer)
    {
         FixVector3_s.MssWrite(value.StartPosition, writer);
         FixColor4_s.MssWrite(value.ColorBegin, writer);
         FixColor4_s.MssWrite(value.ColorEnd, writer);
         FixVector3_s.MssWrite(value.Spawn_position, writer);
         FixVector3_s.MssWrite(value.Spawn_acceleration, writer);
         FixVector3_s.MssWrite(value.Spawn_force, writer);
         FixVector3_s.MssWrite(value.Spawn_position_to, writer);
         FixVector3_s.MssWrite(value.Spawn_rotation, writer);
         FixVector3_s.MssWrite(value.Spawn_scale, writer);
         FixVector3_s.MssWrite(value.Spawn_velocity, writer);
         FixVector3_s.MssWrite(value.Spawn_random_position, writer);
         // Spawn_random_color goes through FixColor_s while ColorBegin and ColorEnd use
         // FixColor4_s; both aliases name CommonLib.Color_s, so all three reach the same MssWrite.
         FixColor_s.MssWrite(value.Spawn_random_color, writer);
         FixVector3_s.MssWrite(value.Spawn_random_rotation, writer);
         FixVector3_s.MssWrite(value.Spawn_random_angular_velocity, writer);
         FixVector3_s.MssWrite(value.Spawn_random_acceleration, writer);
         FixVector3_s.MssWrite(value.Spawn_random_force, writer);
    }
    /// <summary>
    /// A box is Min followed by Max, both through the three-component vector writer;
    /// PhysicalObjectBase, JointFx and Zone_s embed boxes by calling FixBoundingBox3d_s.MssWrite.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(FixBoundingBox3d_s value, ProtoBuf.ProtoWriter writer)
    {
         FixVector3_s.MssWrite(value.Min, writer);
         FixVector3_s.MssWrite(value.Max, writer);
    }
    /// <summary>
    /// Writes the transform and hurt box shared by several level objects: the trigger, character
    /// spawner, robot and robot joint writers below all call PhysicalObjectBase.MssWrite on their
    /// Base member. Rotation goes out as a single Fix scalar, Scale as two components and Position
    /// as three, following the alias used on each line.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.Gameplay.PhysicalObjectBase value, ProtoBuf.ProtoWriter writer)
    {
         // These four calls together define the bytes of a Base, so any change here also changes
         // the output of every writer that embeds a Base.
         FixVector3_s.MssWrite(value.Position, writer);
         Fix.MssWrite(value.rotation, writer);
         FixVector2_s.MssWrite(value.Scale, writer);
         FixBoundingBox3d_s.MssWrite(value.HurtBox, writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(ContactPoint_s value, ProtoBuf.ProtoWriter writer)
    {
         FixVector3_s.MssWrite(value.Position, writer);
         FixVector3_s.MssWrite(value.Normal, writer);
    }
    /// <summary>
    /// A trigger contributes nothing beyond its Base, so its bytes are exactly those of its
    /// PhysicalObjectBase; the character spawner and robot joint writers have the same single-line
    /// shape.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.Gameplay.TriggerInstance_s value, ProtoBuf.ProtoWriter writer)
    {
         BeatThemAll.Gameplay.PhysicalObjectBase.MssWrite(value.Base, writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.Gameplay.CharacterSpawnerInstance_s value, ProtoBuf.ProtoWriter writer)
    {
         BeatThemAll.Gameplay.PhysicalObjectBase.MssWrite(value.Base, writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.Gameplay.TimelineInstance_s value, ProtoBuf.ProtoWriter writer)
    {
         // WriteFieldHeader encodes (field << 3) | wire type as a varint, here (7 << 3) | 2 = 58,
         // and WriteString follows with a length prefix and the UTF-8 bytes of Input. Each header
         // must be followed by exactly one value of its wire type, so these two calls always move
         // together.
         ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
         ProtoWriter.WriteString(value.Input, writer);
    }
    /// <summary>
    /// The robot's Base goes first and its Color after it, so the shared physical part sits at the
    /// front of a robot's bytes just as it does for triggers and spawners.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.Gameplay.RobotInstance value, ProtoBuf.ProtoWriter writer)
    {
         BeatThemAll.Gameplay.PhysicalObjectBase.MssWrite(value.Base, writer);
         FixColor_s.MssWrite(value.Color, writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.Gameplay.RobotData value, ProtoBuf.ProtoWriter writer)
    {
         // field is set to 1 here and never changed: the part loop uses the literal 10 and the
         // animation loop reuses field as it stands, so every animation group is numbered 1.
         var field = 1;
         // Each element of partArray opens its own group under the same number, so three parts
         // give three consecutive groups tagged 10, which protobuf treats as three entries of one
         // repeated field, kept in array order.
         foreach (var item in value.partArray)
         {
              // Every part goes into a group under field 10. The start header and the end tag that
              // EndSubItem writes carry the same number for the group to close.
              ProtoWriter.WriteFieldHeader(10, WireType.StartGroup, writer);
              // With a StartGroup header no length is reserved in advance; the part's fields
              // stream out at once, and only the end-group tag from EndSubItem marks where they
              // stop, here (10 << 3) | 4 = 84 after the start tag 83.
              var token = ProtoWriter.StartSubItem(null, writer);
              RobotData.RobotPartData.MssWrite(item, writer);
              ProtoWriter.EndSubItem(token, writer);
         }

         // Animations are written only after the whole part array, so in the output all field-10
         // groups come before the first field-1 group.
         foreach (var item in value.animationArray)
         {
              // Group number 1 gives start tag (1 << 3) | 3 = 11 and, from EndSubItem, end tag 12.
              // The token from StartSubItem must reach the EndSubItem of this same group, and any
              // group opened inside the animation's writer must close first.
              ProtoWriter.WriteFieldHeader(field, WireType.StartGroup, writer);
              var token = ProtoWriter.StartSubItem(null, writer);
              RobotAnimation.MssWrite(item, writer);
              ProtoWriter.EndSubItem(token, writer);
         }
    }
    /// <summary>
    /// A part is written as its name under 1, its sprite path under 2, its position through the
    /// vector writer, then its parent name under 5 and its sound material under 6; 3 and 4 get no
    /// header from this method.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.Gameplay.RobotData.RobotPartData value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
         ProtoWriter.WriteString(value.Name, writer);

         ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
         // Only the path string is taken from spriteData, so no other sprite setting reaches the
         // stream through this writer.
         ProtoWriter.WriteString(value.spriteData.path, writer);

         FixVector3_s.MssWrite(value.Position, writer);

         ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
         ProtoWriter.WriteString(value.Parent, writer);

         ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
         ProtoWriter.WriteString(value.Sound_material, writer);
    }
    /// <summary>
    /// Both joint ends are plain int32 varints under 1 and 2. Values from 0 to 127 take one byte
    /// each, while a negative index such as -1 is sign-extended to 64 bits and takes ten bytes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.Gameplay.RobotData.RobotJointData value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
         ProtoWriter.WriteInt32(value.Index_a, writer);

         ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
         ProtoWriter.WriteInt32(value.Index_b, writer);
    }
    /// <summary>
    /// Writes an animation as its name under 1, then one group per part animation, then the
    /// footstep frame names as repeated strings under 3.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.Gameplay.RobotAnimation value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
         ProtoWriter.WriteString(value.Name, writer);

         // field starts at 2 and is not advanced in the loop, so every PartAnimation group carries
         // number 2 and together they form one repeated group field in array order.
         var field = 2;
         foreach (var item in value.partAnimArray)
         {
              ProtoWriter.WriteFieldHeader(field, WireType.StartGroup, writer);
              var token = ProtoWriter.StartSubItem(null, writer);
              RobotAnimation.PartAnimation.MssWrite(item, writer);
              ProtoWriter.EndSubItem(token, writer);
         }

         // The loop needs only Count and an indexer on Footstep_frames. Each frame becomes its own
         // field-3 string, so frames a, b and c produce three field-3 entries, and an empty list
         // writes nothing for field 3.
         for (var i = 0; i < value.Footstep_frames.Count; i++)
         {
              ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
              ProtoWriter.WriteString(value.Footstep_frames[i], writer);
         }
    }
    /// <summary>
    /// A part animation is its partName under 1 followed by its keyframes as groups.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.Gameplay.RobotAnimation.PartAnimation value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
         ProtoWriter.WriteString(value.partName, writer);

         // Unlike the loops above, this one advances field after each keyframe: keyframes at
         // indexes 0, 1 and 2 land under 3, 4 and 5, so a keyframe's position in keyframeArray is
         // carried in its field number rather than by repetition.
         var field = 3;
         foreach (var item in value.keyframeArray)
         {
              ProtoWriter.WriteFieldHeader(field, WireType.StartGroup, writer);
              var token = ProtoWriter.StartSubItem(null, writer);
              RobotAnimation.Keyframe.MssWrite(item, writer);
              ProtoWriter.EndSubItem(token, writer);
              // Advancing only after EndSubItem puts the next keyframe on a fresh number; with two
              // keyframes, field ends at 5, one past the last number used.
              field += 1;
         }
    }
    /// <summary>
    /// A keyframe is Time under 1 and Fx_index under 2, both int32 varints, then Position, Scale
    /// and Euler through the vector writer in that order. A Fx_index of -1 would cost ten bytes,
    /// where values from 0 to 127 cost one.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.Gameplay.RobotAnimation.Keyframe value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
         ProtoWriter.WriteInt32(value.Time, writer);

         ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
         ProtoWriter.WriteInt32(value.Fx_index, writer);

         FixVector3_s.MssWrite(value.Position, writer);
         FixVector3_s.MssWrite(value.Scale, writer);
         FixVector3_s.MssWrite(value.Euler, writer);
    }
    /// <summary>
    /// An asset reference to robot data is written as its Path under 1 and the linked object under
    /// 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(AssetRef_s<BeatThemAll.Gameplay.RobotData> value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
         ProtoWriter.WriteString(value.Path, writer);

         ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
         // Link is passed to WriteObject together with its declared type, so the encoding of the
         // nested object comes from that call, not from this method.
         ProtoWriter.WriteObject(value.Link, typeof(RobotData), writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.Gameplay.RobotJointInstance value, ProtoBuf.ProtoWriter writer)
    {
         BeatThemAll.Gameplay.PhysicalObjectBase.MssWrite(value.Base, writer);
    }
    /// <summary>
    /// No header comes from this method; the six members are written in a fixed order. The rotation
    /// goes through FixQuaternion_s, which names the XNA Quaternion, while the other members use
    /// CommonLib types.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.Gameplay.RobotInstance.JointFx value, ProtoBuf.ProtoWriter writer)
    {
         FixBoundingBox3d_s.MssWrite(value.BoundingBox, writer);
         FixVector3_s.MssWrite(value.Position, writer);
         FixVector3_s.MssWrite(value.Scale, writer);
         FixQuaternion_s.MssWrite(value.Rotation, writer);
         FixVector3_s.MssWrite(value.PivotPosition, writer);
         FixMatrix_s.MssWrite(value.WorldMatrix, writer);
    }
    /// <summary>
    /// Only Message is written, under 15; (15 &lt;&lt; 3) | 2 = 122 is the last tag that fits in
    /// one varint byte, so any number from 16 up costs a two-byte tag.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.Gameplay.ZoneInstance_s value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
         ProtoWriter.WriteString(value.Message, writer);
    }
    /// <summary>
    /// Position comes before Name, which goes under 3; the vector writer supplies whatever headers
    /// Position needs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.Gameplay.AiPositionInstance_s value, ProtoBuf.ProtoWriter writer)
    {
         FixVector3_s.MssWrite(value.Position, writer);

         ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
         ProtoWriter.WriteString(value.Name, writer);
    }
    /// <summary>
    /// Min under 1 and reference under 2 are both int32 varints; a negative value in either would
    /// take ten bytes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.Gameplay.FunctionData.count_ennemies value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
         ProtoWriter.WriteInt32(value.Min, writer);

         ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
         ProtoWriter.WriteInt32(value.reference, writer);
    }
    /// <summary>
    /// WriteBoolean puts out varint 1 for true and 0 for false, so Exclusive costs the one-byte tag
    /// (8 &lt;&lt; 3) | 0 = 64 plus one value byte; LocatorName follows as a length-prefixed string
    /// under 9.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.Gameplay.LevelObject.CharacterSpawner value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
         ProtoWriter.WriteBoolean(value.Exclusive, writer);

         ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
         ProtoWriter.WriteString(value.LocatorName, writer);
    }
    /// <summary>
    /// A hazard's data is its IsHeavy flag alone: one byte for the tag and one for the value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.Gameplay.HazardData value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
         ProtoWriter.WriteBoolean(value.IsHeavy, writer);
    }
    /// <summary>
    /// Undestroyed_model comes before Destroyed_model, under 1 and 2, both as length-prefixed
    /// strings.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.Gameplay.DestroyableObjectData value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
         ProtoWriter.WriteString(value.Undestroyed_model, writer);

         ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
         ProtoWriter.WriteString(value.Destroyed_model, writer);
    }
    /// <summary>
    /// A zone is its box, then its position, then its Name under 10; the first two carry whatever
    /// headers their writers emit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(CommonLib.Zone_s value, ProtoBuf.ProtoWriter writer)
    {
         FixBoundingBox3d_s.MssWrite(value.BoundingBox, writer);
         FixVector3_s.MssWrite(value.Position, writer);

         ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
         ProtoWriter.WriteString(value.Name, writer);
    }
    /// <summary>
    /// Only Path is written. Unlike the references to RobotData, GuiNodeData, LevelObject,
    /// LocalizationData, MetaFont, SpriteFontProxy and ShaderProxy, no linked object follows under
    /// 2, so this reference carries nothing but its path.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(AssetRef_s<BeatThemAll.Gameplay.HazardData> value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
         ProtoWriter.WriteString(value.Path, writer);
    }
    /// <summary>
    /// Same single-field shape as the hazard reference above: the path alone, under 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(AssetRef_s<BeatThemAll.Gameplay.DestroyableObjectData> value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
         ProtoWriter.WriteString(value.Path, writer);
    }
    /// <summary>
    /// Name goes under 3 and comes first; Position and Euler follow through the vector writer.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.Gameplay.HazardData.AnimationData_s value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
         ProtoWriter.WriteString(value.Name, writer);

         FixVector3_s.MssWrite(value.Position, writer);
         FixVector3_s.MssWrite(value.Euler, writer);
    }
    /// <summary>
    /// The reference to a character spawner is written as its lowercase path member alone, under 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.Gameplay.LevelObjectRef_s<BeatThemAll.Gameplay.LevelObject.CharacterSpawner> value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
         ProtoWriter.WriteString(value.path, writer);
    }
    /// <summary>
    /// The factor goes out through its raw _i32 member as an int32 varint under 1, so the stored
    /// number is that integer as held, not a converted value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.Gameplay.FunctionData.check_enemy_life value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
         ProtoWriter.WriteInt32(value.referenceFactor._i32, writer);
    }
    /// <summary>
    /// Only the function data link is written, under 2, and it goes to WriteObject with the
    /// declared type FunctionData; nothing is written under 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.Gameplay.FunctionInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
         ProtoWriter.WriteObject(value.functionDataId, typeof(FunctionData), writer);
    }
    /// <summary>
    /// Key under 1 and Value under 2 is the layout protobuf uses for map entries, so a
    /// string-to-string dictionary written pair by pair has the same shape as a map field.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(KeyValuePair<string, string> value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
         ProtoWriter.WriteString(value.Key, writer);

         ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
         ProtoWriter.WriteString(value.Value, writer);
    }
    /// <summary>
    /// A GUI node is its Name under 5, then its two-component position, then one group per
    /// component.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiNodeData value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
         ProtoWriter.WriteString(value.Name, writer);

         FixVector2_s.MssWrite(value.position, writer);

         // Components are numbered from 15, and the number rises by one per component. The first
         // uses start tag (15 << 3) | 3 = 123, which is one byte. The second, under 16, needs (16
         // << 3) | 3 = 131, which takes two varint bytes.
         var field = 15;
         foreach (var item in value.componentArray)
         {
              ProtoWriter.WriteFieldHeader(field, WireType.StartGroup, writer);
              var token = ProtoWriter.StartSubItem(null, writer);
              GuiComponentData.MssWrite(item, writer);
              ProtoWriter.EndSubItem(token, writer);
              field += 1;
         }
    }
    /// <summary>
    /// Tests the runtime type against each component data subtype in turn and writes the first
    /// match as a group whose number names the subtype. The first matching branch wins, so a
    /// subtype derived from another tested type must be tested before that type, or it is written
    /// under its base's number. A value that matches no branch, null included, writes nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiComponentData value, ProtoBuf.ProtoWriter writer)
    {
         // The numbers are all that tell subtypes apart in the output, so each appears only once
         // in this chain; a new branch needs a number not yet used here.
         if(value is BeatThemAll.GuiForceTextLanguageData forceTextLanguage) {
           // EndSubItem's end tag repeats the start's number; a group only closes when both numbers
           // match. Several writers reached from here write no fields, so their group holds only
           // the start header and the end tag.
           ProtoWriter.WriteFieldHeader(40, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiForceTextLanguageData.MssWrite(forceTextLanguage, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiHideIfData hideIf) {
           // (43 << 3) | 3 = 347 needs two varint bytes for the start tag, and the end tag 348
           // needs two as well.
           ProtoWriter.WriteFieldHeader(43, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiHideIfData.MssWrite(hideIf, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiHideIfValueData hideIfValue) {
           ProtoWriter.WriteFieldHeader(20, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiHideIfValueData.MssWrite(hideIfValue, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiShowOnEventData showOnEvent) {
           ProtoWriter.WriteFieldHeader(49, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiShowOnEventData.MssWrite(showOnEvent, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiExtraLifeBarsData extraLifeBars) {
           // Every number in this chain lies between 20 and 50, so each start tag and end tag
           // written here takes two varint bytes; 50 is the highest.
           ProtoWriter.WriteFieldHeader(50, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiExtraLifeBarsData.MssWrite(extraLifeBars, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiSetCutsceneFrameData setCutsceneFrame) {
           ProtoWriter.WriteFieldHeader(30, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiSetCutsceneFrameData.MssWrite(setCutsceneFrame, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiBlinkIfSelectedData blinkIfSelected) {
           ProtoWriter.WriteFieldHeader(26, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiBlinkIfSelectedData.MssWrite(blinkIfSelected, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiMultiSpriteData multiSprite) {
           ProtoWriter.WriteFieldHeader(31, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiMultiSpriteData.MssWrite(multiSprite, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiHideIfVisibleData hideIfVisible) {
           ProtoWriter.WriteFieldHeader(38, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiHideIfVisibleData.MssWrite(hideIfVisible, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiBlinkData blink) {
           ProtoWriter.WriteFieldHeader(21, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiBlinkData.MssWrite(blink, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiSetSpriteToValueData setSpriteToValue) {
           ProtoWriter.WriteFieldHeader(29, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiSetSpriteToValueData.MssWrite(setSpriteToValue, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiSetColorToBestComboData setColorToBestCombo) {
           ProtoWriter.WriteFieldHeader(22, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiSetColorToBestComboData.MssWrite(setColorToBestCombo, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiHideIfNotCharacterValidatedData hideIfCharacterValidated) {
           ProtoWriter.WriteFieldHeader(34, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiHideIfNotCharacterValidatedData.MssWrite(hideIfCharacterValidated, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiSetColorData setColor) {
           ProtoWriter.WriteFieldHeader(27, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiSetColorData.MssWrite(setColor, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiMovestarsData movestars) {
           ProtoWriter.WriteFieldHeader(47, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiMovestarsData.MssWrite(movestars, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiSetCharacterToLastHitData setCharacterToLastHit) {
           ProtoWriter.WriteFieldHeader(32, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiSetCharacterToLastHitData.MssWrite(setCharacterToLastHit, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiMultiTextData multiText) {
           ProtoWriter.WriteFieldHeader(41, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiMultiTextData.MssWrite(multiText, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiBlinkIfValueData blinkIfValue) {
           ProtoWriter.WriteFieldHeader(36, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiBlinkIfValueData.MssWrite(blinkIfValue, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiSetSpriteFillData setSpriteFill) {
           ProtoWriter.WriteFieldHeader(39, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiSetSpriteFillData.MssWrite(setSpriteFill, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiOneChildByPlayerData oneChildByPlayer) {
           ProtoWriter.WriteFieldHeader(37, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiOneChildByPlayerData.MssWrite(oneChildByPlayer, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiOneChildPerCommandData oneChildPerCommand) {
           ProtoWriter.WriteFieldHeader(25, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiOneChildPerCommandData.MssWrite(oneChildPerCommand, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiSetLockedTextData setLockedText) {
           ProtoWriter.WriteFieldHeader(23, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiSetLockedTextData.MssWrite(setLockedText, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiOneChildByBonusData oneChildByBonus) {
           ProtoWriter.WriteFieldHeader(28, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiOneChildByBonusData.MssWrite(oneChildByBonus, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiOneChildPerObjectiveData oneChildPerObjective) {
           ProtoWriter.WriteFieldHeader(46, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiOneChildPerObjectiveData.MssWrite(oneChildPerObjective, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiOneChildByMenuEntryData oneChildByMenuEntry) {
           ProtoWriter.WriteFieldHeader(42, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiOneChildByMenuEntryData.MssWrite(oneChildByMenuEntry, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiHideIfNotSelectedData hideIfNotSelected) {
           ProtoWriter.WriteFieldHeader(33, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiHideIfNotSelectedData.MssWrite(hideIfNotSelected, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiSetTweenCursorData setTweenCursor) {
           ProtoWriter.WriteFieldHeader(48, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiSetTweenCursorData.MssWrite(setTweenCursor, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiSetBlockFallData setBlockFall) {
           ProtoWriter.WriteFieldHeader(35, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiSetBlockFallData.MssWrite(setBlockFall, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiStretchedSpriteData stretchedSprite) {
           ProtoWriter.WriteFieldHeader(45, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiStretchedSpriteData.MssWrite(stretchedSprite, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiSetTimerData setTimer) {
           ProtoWriter.WriteFieldHeader(44, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiSetTimerData.MssWrite(setTimer, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
         else if(value is BeatThemAll.GuiSetSpriteRorateAlphaData setSpriteRorateAlpha) {
           ProtoWriter.WriteFieldHeader(24, WireType.StartGroup, writer);
           var token = ProtoWriter.StartSubItem(null, writer);
           GuiSetSpriteRorateAlphaData.MssWrite(setSpriteRorateAlpha, writer);
           ProtoWriter.EndSubItem(token, writer);
         }
    }
    /// <summary>
    /// A node reference is written as Path under 1 and the linked GuiNodeData under 2 through
    /// WriteObject; GuiNodeInstance below writes a reference of this type as its _data.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(AssetRef_s<BeatThemAll.GuiNodeData> value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
         ProtoWriter.WriteString(value.Path, writer);

         ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
         ProtoWriter.WriteObject(value.Link, typeof(GuiNodeData), writer);
    }
    /// <summary>
    /// Same two-part shape for a level object reference: the path, then the linked LevelObject with
    /// its declared type.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(AssetRef_s<BeatThemAll.Gameplay.LevelObject> value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
         ProtoWriter.WriteString(value.Path, writer);

         ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
         ProtoWriter.WriteObject(value.Link, typeof(LevelObject), writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(profiler.ProfilerSession value, ProtoBuf.ProtoWriter writer)
    {
         var field = 3;
         foreach (var item in value.@this)
         {
              ProtoWriter.WriteFieldHeader(field, WireType.StartGroup, writer);
              var token = ProtoWriter.StartSubItem(null, writer);
              MssWrite(item, writer);
              ProtoWriter.EndSubItem(token, writer);
              field += 1;
         }
    }
    /// <summary>
    /// A first-level profiler entry is its key under 1, then one group per inner pair, numbered
    /// from 2; with three inner pairs they take 2, 3 and 4.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(KeyValuePair<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<profiler.Entry_s>>> value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
         ProtoWriter.WriteString(value.Key, writer);

         var field = 2;
         foreach (var item in value.Value)
         {
              ProtoWriter.WriteFieldHeader(field, WireType.StartGroup, writer);
              var token = ProtoWriter.StartSubItem(null, writer);
              MssWrite(item, writer);
              ProtoWriter.EndSubItem(token, writer);
              field += 1;
         }
    }
    /// <summary>
    /// A second-level entry is its key under 1, then one group per Entry_s, numbered from 2 upward.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(KeyValuePair<string, System.Collections.Generic.List<profiler.Entry_s>> value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
         ProtoWriter.WriteString(value.Key, writer);

         var field = 2;
         foreach (var item in value.Value)
         {
              ProtoWriter.WriteFieldHeader(field, WireType.StartGroup, writer);
              var token = ProtoWriter.StartSubItem(null, writer);
              // Write is called here rather than MssWrite, so overload resolution picks the
              // Entry_s writer below, which emits nothing; each entry's group therefore holds only
              // its start and end tags.
              Write(item, writer);
              ProtoWriter.EndSubItem(token, writer);
              field += 1;
         }
    }
    /// <summary>
    /// No member is written, so Start, End and Metadata do not reach the stream through this
    /// method.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(profiler.Entry_s value, ProtoBuf.ProtoWriter writer)
    {
    }
    /// <summary>
    /// Writes the localization reference as a single group under 3, then one group per font
    /// reference from 15 up; with two fonts the numbers are 3, 15 and 16.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(GlobalAssetsData value, ProtoBuf.ProtoWriter writer)
    {
         var field = 3;
         // Wrapping the single reference in a one-item array lets the same group loop serve it;
         // the loop runs once and leaves field at 4, which the reset below replaces.
         foreach (var item in new[] { value.localization })
         {
              ProtoWriter.WriteFieldHeader(field, WireType.StartGroup, writer);
              var token = ProtoWriter.StartSubItem(null, writer);
              AssetRef_s<LocalizationData>.MssWrite(item, writer);
              ProtoWriter.EndSubItem(token, writer);
              field += 1;
         }

         field = 15;
         foreach (var item in value.Fonts)
         {
              ProtoWriter.WriteFieldHeader(field, WireType.StartGroup, writer);
              var token = ProtoWriter.StartSubItem(null, writer);
              AssetRef_s<MetaFont>.MssWrite(item, writer);
              ProtoWriter.EndSubItem(token, writer);
              field += 1;
         }
    }
    /// <summary>
    /// Each language entry of textByIdByLanguage opens a group under 1, and field is not advanced,
    /// so the languages form one repeated group field in the dictionary's enumeration order.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(LocalizationData value, ProtoBuf.ProtoWriter writer)
    {
         var field = 1;
         foreach (var item in value.textByIdByLanguage)
         {
              ProtoWriter.WriteFieldHeader(field, WireType.StartGroup, writer);
              var token = ProtoWriter.StartSubItem(null, writer);
              MssWrite(item, writer);
              ProtoWriter.EndSubItem(token, writer);
         }
    }
    /// <summary>
    /// One language is its key under 1, then one group per text pair, numbered from 2 and handed to
    /// MssWrite; with two texts the groups take 2 and 3.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(KeyValuePair<string, System.Collections.Generic.Dictionary<string, string>> value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
         ProtoWriter.WriteString(value.Key, writer);

         var field = 2;
         foreach (var item in value.Value)
         {
              ProtoWriter.WriteFieldHeader(field, WireType.StartGroup, writer);
              var token = ProtoWriter.StartSubItem(null, writer);
              MssWrite(item, writer);
              ProtoWriter.EndSubItem(token, writer);
              field += 1;
         }
    }
    /// <summary>
    /// This is the localization reference that GlobalAssetsData embeds: the path under 1 and the
    /// linked LocalizationData under 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(AssetRef_s<BeatThemAll.LocalizationData> value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
         ProtoWriter.WriteString(value.Path, writer);

         ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
         ProtoWriter.WriteObject(value.Link, typeof(LocalizationData), writer);
    }
    /// <summary>
    /// A font is six size values under 1 to 6, then one group per SpriteFontProxy: the first proxy
    /// group takes 15, the next 16, and numbers 7 to 14 get nothing from this method.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.MetaFont value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
         ProtoWriter.WriteInt32(value.CharWide, writer);

         ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
         ProtoWriter.WriteInt32(value.CharHeight, writer);

         ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
         ProtoWriter.WriteDouble(value.CharWide_m, writer);

         ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
         ProtoWriter.WriteDouble(value.LocalCharWide_m, writer);

         ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
         ProtoWriter.WriteDouble(value.CharHeight_m, writer);

         ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
         ProtoWriter.WriteDouble(value.LocalCharHeight_m, writer);

         var field = 15;
         foreach (var item in value.Fonts)
         {
              ProtoWriter.WriteFieldHeader(field, WireType.StartGroup, writer);
              var token = ProtoWriter.StartSubItem(null, writer);
              SpriteFontProxy.MssWrite(item, writer);
              ProtoWriter.EndSubItem(token, writer);
              field += 1;
         }
    }
    /// <summary>
    /// A sprite font proxy is reduced to its Path under 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(SpriteFontProxy value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
         ProtoWriter.WriteString(value.Path, writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(AssetRef_s<SpriteFontProxy> value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
         ProtoWriter.WriteString(value.Path, writer);

         ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
         ProtoWriter.WriteObject(value.Link, typeof(SpriteFontProxy), writer);
    }
    /// <summary>
    /// A local font writes its whole-character sizes under 1 and 2, its metric sizes under 3 and 4,
    /// and ttfPath under 5; unlike MetaFont it has no local sizes and no nested fonts.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.MetaFont.LocalFont_s value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
         ProtoWriter.WriteInt32(value.CharWide, writer);

         ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
         ProtoWriter.WriteInt32(value.CharHeight, writer);

         ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
         ProtoWriter.WriteDouble(value.CharWide_m, writer);

         ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
         ProtoWriter.WriteDouble(value.CharHeight_m, writer);

         ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
         ProtoWriter.WriteString(value.ttfPath, writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(AssetRef_s<BeatThemAll.MetaFont> value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
         ProtoWriter.WriteString(value.Path, writer);

         ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
         ProtoWriter.WriteObject(value.Link, typeof(MetaFont), writer);
    }
    /// <summary>
    /// Pixel size goes under 1 and 2, and three two-component vectors follow with whatever headers
    /// their writer emits. Fog, noise and seed then go under 4 to 7, and the sprite drawers become
    /// groups from 8 up. With two drawers the groups take 8 and 9; number 3 gets no header from
    /// this method.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GraphicsConfigData value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
         ProtoWriter.WriteInt32(value.Width, writer);

         ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
         ProtoWriter.WriteInt32(value.Height, writer);

         FixVector2_s.MssWrite(value.RenderTargetPosition, writer);
         FixVector2_s.MssWrite(value.RenderTargetDimension, writer);
         FixVector2_s.MssWrite(value.DesiredRenderTargetDimension, writer);

         ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
         ProtoWriter.WriteString(value.HeightFog, writer);

         ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
         ProtoWriter.WriteString(value.DistanceFog, writer);

         ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
         ProtoWriter.WriteString(value.CameraNoise, writer);

         ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
         // RaceSeed is an int32 varint: a seed from 0 to 127 takes one byte, and a negative seed
         // takes ten.
         ProtoWriter.WriteInt32(value.RaceSeed, writer);

         var field = 8;
         foreach (var item in value.SpriteDrawers)
         {
              ProtoWriter.WriteFieldHeader(field, WireType.StartGroup, writer);
              var token = ProtoWriter.StartSubItem(null, writer);
              SpriteDrawerData.MssWrite(item, writer);
              ProtoWriter.EndSubItem(token, writer);
              field += 1;
         }
    }
    /// <summary>
    /// A drawer writes its name and three flags under 1 to 4, then its render target and shader
    /// names under 5 and 6, then Run under 15, the last number whose tag still fits in one byte.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.SpriteDrawerData value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
         ProtoWriter.WriteString(value.Name, writer);

         ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
         ProtoWriter.WriteBoolean(value.Hd, writer);

         ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
         ProtoWriter.WriteBoolean(value.Focus, writer);

         ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
         ProtoWriter.WriteBoolean(value.Sd, writer);

         ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
         ProtoWriter.WriteString(value.Render_target, writer);

         ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
         ProtoWriter.WriteString(value.Shader, writer);

         ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
         ProtoWriter.WriteBoolean(value.Run, writer);
    }
    /// <summary>
    /// A shader proxy is reduced to its Path under 1, the same shape as SpriteFontProxy.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(ShaderProxy value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
         ProtoWriter.WriteString(value.Path, writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(AssetRef_s<ShaderProxy> value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
         ProtoWriter.WriteString(value.Path, writer);

         ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
         ProtoWriter.WriteObject(value.Link, typeof(ShaderProxy), writer);
    }
    /// <summary>
    /// Only Exponential is written, under 2; nothing goes under 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiSetTextToValueData value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
         ProtoWriter.WriteBoolean(value.Exponential, writer);
    }
    /// <summary>
    /// The instance is reduced to its _data, written through WriteObject under 32 with the data's
    /// declared type.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiSetTextToValueInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(32, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiSetTextToValueData), writer);
    }
    /// <summary>
    /// Tests the runtime type against each component instance subtype and writes the first match
    /// under its own number, handing the same object to WriteObject with its concrete type. Branch
    /// order decides which number a derived type gets, and a value that matches nothing, null
    /// included, writes nothing. The numbers range from 2 to 26001, and each appears only once in
    /// this chain.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiComponentInstance value, ProtoBuf.ProtoWriter writer)
    {
         if(value is BeatThemAll.GuiSetTextToValueInstance setTextToValue) {
           ProtoWriter.WriteFieldHeader(44, WireType.Variant, writer);
           ProtoWriter.WriteObject(setTextToValue, typeof(GuiSetTextToValueInstance), writer);
         }
         else if(value is BeatThemAll.GuiSetLockedTextInstance setLockedText) {
           ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
           ProtoWriter.WriteObject(setLockedText, typeof(GuiSetLockedTextInstance), writer);
         }
         else if(value is BeatThemAll.GuiBlinkIfSelectedInstance blinkIfSelected) {
           ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
           ProtoWriter.WriteObject(blinkIfSelected, typeof(GuiBlinkIfSelectedInstance), writer);
         }
         else if(value is BeatThemAll.GuiHideIfNotCharacterValidatedInstance hideIfCharacterValidated) {
           ProtoWriter.WriteFieldHeader(19, WireType.Variant, writer);
           ProtoWriter.WriteObject(hideIfCharacterValidated, typeof(GuiHideIfNotCharacterValidatedInstance), writer);
         }
         else if(value is BeatThemAll.GuiSetCutsceneFrameInstance setCutsceneFrame) {
           ProtoWriter.WriteFieldHeader(35, WireType.Variant, writer);
           ProtoWriter.WriteObject(setCutsceneFrame, typeof(GuiSetCutsceneFrameInstance), writer);
         }
         else if(value is BeatThemAll.GuiOneChildByPlayerInstance oneChildByPlayer) {
           ProtoWriter.WriteFieldHeader(33, WireType.Variant, writer);
           ProtoWriter.WriteObject(oneChildByPlayer, typeof(GuiOneChildByPlayerInstance), writer);
         }
         else if(value is BeatThemAll.GuiOneChildPerCommandInstance oneChildPerCommand) {
           ProtoWriter.WriteFieldHeader(28, WireType.Variant, writer);
           ProtoWriter.WriteObject(oneChildPerCommand, typeof(GuiOneChildPerCommandInstance), writer);
         }
         else if(value is BeatThemAll.GuiHideIfNotSelectedInstance hideIfNotSelected) {
           ProtoWriter.WriteFieldHeader(41, WireType.Variant, writer);
           ProtoWriter.WriteObject(hideIfNotSelected, typeof(GuiHideIfNotSelectedInstance), writer);
         }
         else if(value is BeatThemAll.GuiSetColorInstance setColor) {
           ProtoWriter.WriteFieldHeader(30, WireType.Variant, writer);
           ProtoWriter.WriteObject(setColor, typeof(GuiSetColorInstance), writer);
         }
         else if(value is BeatThemAll.GuiSetCharacterToLastHitInstance setCharacterToLastHit) {
           ProtoWriter.WriteFieldHeader(38, WireType.Variant, writer);
           ProtoWriter.WriteObject(setCharacterToLastHit, typeof(GuiSetCharacterToLastHitInstance), writer);
         }
         else if(value is BeatThemAll.GuiShowOnEventInstance showOnEvent) {
           ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
           ProtoWriter.WriteObject(showOnEvent, typeof(GuiShowOnEventInstance), writer);
         }
         else if(value is BeatThemAll.GuiSetSpriteRorateAlphaInstance setSpriteRorateAlpha) {
           ProtoWriter.WriteFieldHeader(34, WireType.Variant, writer);
           ProtoWriter.WriteObject(setSpriteRorateAlpha, typeof(GuiSetSpriteRorateAlphaInstance), writer);
         }
         else if(value is BeatThemAll.GuiExtraLifeBarsInstance extraLifeBars) {
           ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
           ProtoWriter.WriteObject(extraLifeBars, typeof(GuiExtraLifeBarsInstance), writer);
         }
         else if(value is BeatThemAll.GuiSetBlockFallInstance setBlockFall) {
           ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
           ProtoWriter.WriteObject(setBlockFall, typeof(GuiSetBlockFallInstance), writer);
         }
         else if(value is BeatThemAll.GuiSetTimerInstance setTimer) {
           ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
           ProtoWriter.WriteObject(setTimer, typeof(GuiSetTimerInstance), writer);
         }
         else if(value is BeatThemAll.GuiBlinkInstance blink) {
           ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
           ProtoWriter.WriteObject(blink, typeof(GuiBlinkInstance), writer);
         }
         else if(value is BeatThemAll.GuiHideIfInstance hideIf) {
           ProtoWriter.WriteFieldHeader(40, WireType.Variant, writer);
           ProtoWriter.WriteObject(hideIf, typeof(GuiHideIfInstance), writer);
         }
         else if(value is BeatThemAll.GuiMovestarsInstance movestars) {
           ProtoWriter.WriteFieldHeader(22, WireType.Variant, writer);
           ProtoWriter.WriteObject(movestars, typeof(GuiMovestarsInstance), writer);
         }
         else if(value is BeatThemAll.GuiOneChildByBonusInstance oneChildByBonus) {
           ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
           ProtoWriter.WriteObject(oneChildByBonus, typeof(GuiOneChildByBonusInstance), writer);
         }
         else if(value is BeatThemAll.GuiSetSpriteToValueInstance setSpriteToValue) {
           // (10001 << 3) | 0 = 80008 is above 16383, so this tag takes three varint bytes,
           // against one byte for numbers up to 15 such as 7 or 13 above.
           ProtoWriter.WriteFieldHeader(10001, WireType.Variant, writer);
           ProtoWriter.WriteObject(setSpriteToValue, typeof(GuiSetSpriteToValueInstance), writer);
         }
         else if(value is BeatThemAll.GuiSetColorToBestComboInstance setColorToBestCombo) {
           ProtoWriter.WriteFieldHeader(36, WireType.Variant, writer);
           ProtoWriter.WriteObject(setColorToBestCombo, typeof(GuiSetColorToBestComboInstance), writer);
         }
         else if(value is BeatThemAll.GuiBlinkIfValueInstance blinkIfValue) {
           ProtoWriter.WriteFieldHeader(31, WireType.Variant, writer);
           ProtoWriter.WriteObject(blinkIfValue, typeof(GuiBlinkIfValueInstance), writer);
         }
         else if(value is BeatThemAll.GuiMultiTextInstance multiText) {
           ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
           ProtoWriter.WriteObject(multiText, typeof(GuiMultiTextInstance), writer);
         }
         else if(value is BeatThemAll.GuiOneChildByMenuEntryInstance oneChildByMenuEntry) {
           ProtoWriter.WriteFieldHeader(42, WireType.Variant, writer);
           ProtoWriter.WriteObject(oneChildByMenuEntry, typeof(GuiOneChildByMenuEntryInstance), writer);
         }
         else if(value is BeatThemAll.GuiSetTweenCursorInstance setTweenCursor) {
           ProtoWriter.WriteFieldHeader(19001, WireType.Variant, writer);
           ProtoWriter.WriteObject(setTweenCursor, typeof(GuiSetTweenCursorInstance), writer);
         }
         else if(value is BeatThemAll.GuiSetSpriteFillInstance setSpriteFill) {
           ProtoWriter.WriteFieldHeader(29, WireType.Variant, writer);
           ProtoWriter.WriteObject(setSpriteFill, typeof(GuiSetSpriteFillInstance), writer);
         }
         else if(value is BeatThemAll.GuiForceTextLanguageInstance forceTextLanguage) {
           ProtoWriter.WriteFieldHeader(43, WireType.Variant, writer);
           ProtoWriter.WriteObject(forceTextLanguage, typeof(GuiForceTextLanguageInstance), writer);
         }
         else if(value is BeatThemAll.GuiStretchedSpriteInstance stretchedSprite) {
           ProtoWriter.WriteFieldHeader(9001, WireType.Variant, writer);
           ProtoWriter.WriteObject(stretchedSprite, typeof(GuiStretchedSpriteInstance), writer);
         }
         else if(value is BeatThemAll.GuiHideIfValueInstance hideIfValue) {
           // Number 2 is the smallest in this chain; with wire type Variant it gives the one-byte
           // tag (2 << 3) | 0 = 16.
           ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
           ProtoWriter.WriteObject(hideIfValue, typeof(GuiHideIfValueInstance), writer);
         }
         else if(value is BeatThemAll.GuiMultiSpriteInstance multiSprite) {
           ProtoWriter.WriteFieldHeader(27, WireType.Variant, writer);
           ProtoWriter.WriteObject(multiSprite, typeof(GuiMultiSpriteInstance), writer);
         }
         else if(value is BeatThemAll.GuiOneChildPerBossInstance oneChildPerBoss) {
           ProtoWriter.WriteFieldHeader(37, WireType.Variant, writer);
           ProtoWriter.WriteObject(oneChildPerBoss, typeof(GuiOneChildPerBossInstance), writer);
         }
         else if(value is BeatThemAll.GuiHideIfVisibleInstance hideIfVisible) {
           // (3001 << 3) | 0 = 24008 also passes 16383, so this tag takes three bytes, as do 9001,
           // 10001 and 26001.
           ProtoWriter.WriteFieldHeader(3001, WireType.Variant, writer);
           ProtoWriter.WriteObject(hideIfVisible, typeof(GuiHideIfVisibleInstance), writer);
         }
         else if(value is BeatThemAll.GuiOneChildPerObjectiveInstance oneChildPerObjective) {
           ProtoWriter.WriteFieldHeader(26001, WireType.Variant, writer);
           ProtoWriter.WriteObject(oneChildPerObjective, typeof(GuiOneChildPerObjectiveInstance), writer);
         }
    }
    /// <summary>
    /// The locked text string is the only member written, under 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiSetLockedTextData value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
         ProtoWriter.WriteString(value.lockedText, writer);
    }
    /// <summary>
    /// The instance carries just its _data, under 19, with the locked-text data type declared to
    /// WriteObject.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiSetLockedTextInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(19, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiSetLockedTextData), writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiForceTextLanguageData value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
         ProtoWriter.WriteInt32(value.Language, writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiForceTextLanguageInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(47, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiForceTextLanguageData), writer);
    }
    /// <summary>
    /// Each key gets its own number, starting at 2 and rising by one: keys a, b and c go under 2, 3
    /// and 4, so a key's index is carried by its number rather than by repetition.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiMultiTextData value, ProtoBuf.ProtoWriter writer)
    {
         var field = 2;
         foreach (var item in value.Keys)
         {
              ProtoWriter.WriteFieldHeader(field, WireType.String, writer);
              ProtoWriter.WriteString(item, writer);
              field += 1;
         }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiMultiTextInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(25, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiMultiTextData), writer);
    }
    /// <summary>
    /// A node instance writes only its _data, which is an asset reference to GuiNodeData, under 7.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiNodeInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(AssetRef_s<GuiNodeData>), writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiOneChildByPlayerData value, ProtoBuf.ProtoWriter writer)
    {
    }
    /// <summary>
    /// The instance writes its data under 39, its parent node under 12 and its PlayerType under 15.
    /// The parent goes through WriteObject as a GuiNodeInstance, and the GuiOneChildByBonusInstance
    /// writer below uses the same three numbers in the same order.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiOneChildByPlayerInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(39, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiOneChildByPlayerData), writer);

         ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._parent, typeof(GuiNodeInstance), writer);

         ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
         // The (int) cast writes the enum's underlying number, so renumbering the enum's members
         // changes what this field stores for the same member.
         ProtoWriter.WriteInt32((int)value.PlayerType, writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiOneChildPerBossData value, ProtoBuf.ProtoWriter writer)
    {
    }
    /// <summary>
    /// Data goes under 45 and the parent node under 27; no player type is written for this variant.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiOneChildPerBossInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(45, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiOneChildPerBossData), writer);

         ProtoWriter.WriteFieldHeader(27, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._parent, typeof(GuiNodeInstance), writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiOneChildPerObjectiveData value, ProtoBuf.ProtoWriter writer)
    {
    }
    /// <summary>
    /// Data goes under 53 and the parent node under 26, both through WriteObject with their
    /// declared types.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiOneChildPerObjectiveInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(53, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiOneChildPerObjectiveData), writer);

         ProtoWriter.WriteFieldHeader(26, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._parent, typeof(GuiNodeInstance), writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiOneChildPerCommandData value, ProtoBuf.ProtoWriter writer)
    {
    }
    /// <summary>
    /// Data goes under 34 and the parent under 17.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiOneChildPerCommandInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(34, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiOneChildPerCommandData), writer);

         ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._parent, typeof(GuiNodeInstance), writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiOneChildByBonusData value, ProtoBuf.ProtoWriter writer)
    {
    }
    /// <summary>
    /// Same numbers and order as the by-player instance: data 39, parent 12, PlayerType 15. In the
    /// GuiComponentInstance chain the two are told apart only by the outer header, 9 for this type
    /// and 33 for the by-player one.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiOneChildByBonusInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(39, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiOneChildByBonusData), writer);

         ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._parent, typeof(GuiNodeInstance), writer);

         ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
         ProtoWriter.WriteInt32((int)value.PlayerType, writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiOneChildByMenuEntryData value, ProtoBuf.ProtoWriter writer)
    {
    }
    /// <summary>
    /// Data goes under 49 and the parent under 12, the same parent number used by the by-player,
    /// by-bonus, multi-children and extra-life-bar instances.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiOneChildByMenuEntryInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(49, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiOneChildByMenuEntryData), writer);

         ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._parent, typeof(GuiNodeInstance), writer);
    }
    /// <summary>
    /// Each value gets its own number from 42 upward, so 5 and 7 are written as 5 under 42 and 7
    /// under 43. A node's index in the list is carried by the number, and every tag from 42 on
    /// takes two bytes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiMultiChildrenData value, ProtoBuf.ProtoWriter writer)
    {
         var field = 42;
         foreach (var item in value.OneValuePerNode)
         {
              ProtoWriter.WriteFieldHeader(field, WireType.Variant, writer);
              ProtoWriter.WriteInt32(item, writer);
              field += 1;
         }
    }
    /// <summary>
    /// Data goes under 43 and the parent under 12.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiMultiChildrenInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(43, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiMultiChildrenData), writer);

         ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._parent, typeof(GuiNodeInstance), writer);
    }
    /// <summary>
    /// Two flags are written, SwitchAround under 5 and ReverseSides under 7; nothing goes under 6.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiSetSpriteFillData value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
         ProtoWriter.WriteBoolean(value.SwitchAround, writer);

         ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
         ProtoWriter.WriteBoolean(value.ReverseSides, writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiSetSpriteFillInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(49, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiSetSpriteFillData), writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiSetSpriteRorateAlphaData value, ProtoBuf.ProtoWriter writer)
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiSetSpriteRorateAlphaInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiSetSpriteRorateAlphaData), writer);
    }
    /// <summary>
    /// Vertical is a flag under 20, and VerticalAlign is an int32 varint under 30; a negative
    /// alignment value takes ten bytes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiStretchedSpriteData value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
         ProtoWriter.WriteBoolean(value.Vertical, writer);

         ProtoWriter.WriteFieldHeader(30, WireType.Variant, writer);
         ProtoWriter.WriteInt32(value.VerticalAlign, writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiStretchedSpriteInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(58, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiStretchedSpriteData), writer);
    }
    /// <summary>
    /// StayWhiteIfDisabled is the only member written, a flag under 3.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiSetColorData value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
         ProtoWriter.WriteBoolean(value.StayWhiteIfDisabled, writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiSetColorInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(56, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiSetColorData), writer);
    }
    /// <summary>
    /// Player is an enum written as its underlying int under 10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiSetColorToBestComboData value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
         ProtoWriter.WriteInt32((int)value.Player, writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiSetColorToBestComboInstance value, ProtoBuf.ProtoWriter writer)
    {
         // (114 << 3) | 0 = 912 needs two varint bytes; apart from that, the instance is just its
         // _data.
         ProtoWriter.WriteFieldHeader(114, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiSetColorToBestComboData), writer);
    }
    /// <summary>
    /// Name_prefix is the only member written, a string under 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiSetSpriteToValueData value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
         ProtoWriter.WriteString(value.Name_prefix, writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiSetSpriteToValueInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(19, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiSetSpriteToValueData), writer);
    }
    /// <summary>
    /// The KeepAlpha flag goes under 30: a two-byte tag, (30 &lt;&lt; 3) = 240, followed by one
    /// value byte.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiMultiSpriteData value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(30, WireType.Variant, writer);
         ProtoWriter.WriteBoolean(value.KeepAlpha, writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiMultiSpriteInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(105, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiMultiSpriteData), writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiSetCharacterToLastHitData value, ProtoBuf.ProtoWriter writer)
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiSetCharacterToLastHitInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(51, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiSetCharacterToLastHitData), writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiHideIfNotSelectedData value, ProtoBuf.ProtoWriter writer)
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiHideIfNotSelectedInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(59, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiHideIfNotSelectedData), writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiHideIfNotCharacterValidatedData value, ProtoBuf.ProtoWriter writer)
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiHideIfNotCharacterValidatedInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(54, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiHideIfNotCharacterValidatedData), writer);
    }
    /// <summary>
    /// Revert is the only member written, a flag under 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiHideIfData value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
         ProtoWriter.WriteBoolean(value.Revert, writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiHideIfInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(56, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiHideIfData), writer);
    }
    /// <summary>
    /// Does goes under 2 as an int, Conditions as repeated int32 values all under 10, and Values as
    /// repeated int32 values all under 11. With two conditions and one value the headers run 2, 10,
    /// 10, 11; field stays fixed inside each loop, so the order within each list is kept by
    /// repetition.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiHideIfValueData value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
         ProtoWriter.WriteInt32((int)value.Does, writer);

         var field = 10;
         for (var i = 0; i < value.Conditions.Count; i++)
         {
              ProtoWriter.WriteFieldHeader(field, WireType.Variant, writer);
              // Each condition is cast to int before writing, so the cast number is what reaches
              // the stream; the Condition writer below is not called from here.
              ProtoWriter.WriteInt32((int)value.Conditions[i], writer);
         }
         field = 11;
         for (var i = 0; i < value.Values.Count; i++)
         {
              ProtoWriter.WriteFieldHeader(field, WireType.Variant, writer);
              ProtoWriter.WriteInt32(value.Values[i], writer);
         }
    }
    /// <summary>
    /// A condition writes its value1 reference to function data under 1 through WriteObject, and
    /// its Index under 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiHideIfValueData.Condition value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
         ProtoWriter.WriteObject(value.value1, typeof(AssetRef_s<FunctionData>), writer);

         ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
         ProtoWriter.WriteInt32(value.Index, writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiHideIfValueInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(67, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiHideIfValueData), writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiHideIfVisibleData value, ProtoBuf.ProtoWriter writer)
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiHideIfVisibleInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(58, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiHideIfVisibleData), writer);
    }
    /// <summary>
    /// eventType is an enum written as its underlying int under 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiShowOnEventData value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
         ProtoWriter.WriteInt32((int)value.eventType, writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiShowOnEventInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(54, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiShowOnEventData), writer);
    }
    /// <summary>
    /// ExtraLifeBarCount goes under 10 and LifeBarOffset under 15, both as int32 varints; 15 is the
    /// highest number that still gets a one-byte tag.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiExtraLifeBarsData value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
         ProtoWriter.WriteInt32(value.ExtraLifeBarCount, writer);

         ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
         ProtoWriter.WriteInt32(value.LifeBarOffset, writer);
    }
    /// <summary>
    /// Data goes under 76 and the parent under 12.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiExtraLifeBarsInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(76, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiExtraLifeBarsData), writer);

         ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._parent, typeof(GuiNodeInstance), writer);
    }
    /// <summary>
    /// PlayerType is an enum written as its underlying int under 10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiMovestarsData value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
         ProtoWriter.WriteInt32((int)value.PlayerType, writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiMovestarsInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(91, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiMovestarsData), writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiSetTweenCursorData value, ProtoBuf.ProtoWriter writer)
    {
    }
    /// <summary>
    /// (152 &lt;&lt; 3) | 0 = 1216 takes two varint bytes; the parent follows under 18.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiSetTweenCursorInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(152, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiSetTweenCursorData), writer);

         ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._parent, typeof(GuiNodeInstance), writer);
    }
    /// <summary>
    /// Fall_count goes under 1 as an int32 varint and fallTime under 3; nothing goes under 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiSetBlockFallData value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
         ProtoWriter.WriteInt32(value.Fall_count, writer);

         ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
         ProtoWriter.WriteDouble(value.fallTime, writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiSetBlockFallInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(55, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiSetBlockFallData), writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiBlinkData value, ProtoBuf.ProtoWriter writer)
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiBlinkInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiBlinkData), writer);
    }
    /// <summary>
    /// The watched value is a function-data reference under 2, written through WriteObject;
    /// Min_value and Max_value follow under 5 and 6 as int32 varints, with nothing under 1, 3 or 4.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiBlinkIfValueData value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
         ProtoWriter.WriteObject(value.value, typeof(AssetRef_s<FunctionData>), writer);

         ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
         ProtoWriter.WriteInt32(value.Min_value, writer);

         ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
         ProtoWriter.WriteInt32(value.Max_value, writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiBlinkIfValueInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(29, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiBlinkIfValueData), writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiSetTimerData value, ProtoBuf.ProtoWriter writer)
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiSetTimerInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(142, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiSetTimerData), writer);
    }
    /// <summary>
    /// The Repeat flag is written alone, under 9.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiSetCutsceneFrameData value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
         ProtoWriter.WriteBoolean(value.Repeat, writer);
    }
    /// <summary>
    /// Besides _data under 55, this instance also writes LastTriggerTimer under 8 as an int32
    /// varint.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiSetCutsceneFrameInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(55, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiSetCutsceneFrameData), writer);

         ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
         ProtoWriter.WriteInt32(value.LastTriggerTimer, writer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiBlinkIfSelectedData value, ProtoBuf.ProtoWriter writer)
    {
    }
    /// <summary>
    /// Just its _data, under 50, with the blink-if-selected data type declared to WriteObject.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Write(BeatThemAll.GuiBlinkIfSelectedInstance value, ProtoBuf.ProtoWriter writer)
    {
         ProtoWriter.WriteFieldHeader(50, WireType.Variant, writer);
         ProtoWriter.WriteObject(value._data, typeof(GuiBlinkIfSelectedData), writer);
    }
}
