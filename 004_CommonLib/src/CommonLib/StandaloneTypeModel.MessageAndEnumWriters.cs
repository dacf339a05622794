/*
 * Declares the type-specific write targets among which StandaloneTypeModel's dispatcher chooses:
 * one private static Write per message, nested payload, enum or collection type, each taking the
 * value first and a ProtoWriter second. Serialize passes every value to MssWrite, which scans the
 * class's static non-public methods named Write with two parameters. It invokes the one whose
 * first parameter type equals the value's runtime type, or else the type argument MssWrite was
 * called with. A value whose type matches none of them is skipped without an exception. Every body
 * here is empty, so a dispatched call returns with the ProtoWriter unchanged, and the methods
 * share no state, so call order among them does not matter.
 */
namespace CommonLib
{
    using static online;
    using profiler;
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using xna;

    public sealed partial class StandaloneTypeModel : TypeModel
    {
        /// <summary>
        /// Each Write overload takes the value first and the ProtoWriter second. NoInlining stops
        /// the JIT or AOT compiler from folding the method into its callers, so each overload stays
        /// a separate frame that shows up by name in stack traces and profiler samples. Keep the
        /// attribute on any overload added to this list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(InternalAllPlayerSlots a, ProtoWriter b) { }

        /// <summary>
        /// MssWrite finds this method by only three checks: the name Write, exactly two parameters,
        /// and a first parameter whose type equals InternalPlayerSlot. Renaming it, adding a third
        /// parameter or changing the first parameter's type removes it from dispatch without any
        /// compile error, since the lookup happens at run time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(InternalPlayerSlot a, ProtoWriter b) { }

        /// <summary>
        /// The lookup never checks the second parameter's type. Invoke supplies the writer from its
        /// argument array, so an overload whose second parameter could not take a ProtoWriter would
        /// still be selected and would then make Invoke throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(MachineControllerPair a, ProtoWriter b) { }

        /// <summary>
        /// Matching uses type equality, not assignability. Serialize calls MssWrite with T as
        /// object, so only a value whose GetType() is exactly NetworkMessage lands here; a value of
        /// a derived type, if any, finds no overload and is not written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(NetworkMessage a, ProtoWriter b) { }

        /// <summary>
        /// For a null value the lookup falls back to typeof(T), so it lands on the overload for the
        /// static type when one exists. Through Serialize, where T is object, a null matches
        /// nothing here and the call is dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(LobbyId_s a, ProtoWriter b) { }

        /// <summary>
        /// Declaration order does not choose between candidates when the runtime type and T both
        /// have overloads. OrderBy sorts methods whose first parameter equals T after the others,
        /// since false orders before true, so FirstOrDefault takes the runtime-type match. For
        /// example, a T of some other type with an overload and a value of this message type would
        /// run this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(HostToClientStartGameJoinSequenceMessage a, ProtoWriter b) { }

        /// <summary>
        /// Each type can appear in this list at most once, because two Write methods with the same
        /// parameter types form a duplicate signature that the compiler rejects. That is what keeps
        /// the lookup from ever seeing two exact matches for one type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(ClientToHostGameJoinRequest a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(HostToClientGameJoinRequestResponse a, ProtoWriter b) { }

        /// <summary>
        /// Supporting a new message type needs only a new overload here. MssWrite discovers it at
        /// run time by its parameter type, and Serialize ignores the key it receives, so no
        /// numbering has to be kept in step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(NewAllPlayerSlotsMessage a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(PlayerInputContextArrayMessage a, ProtoWriter b) { }

        /// <summary>
        /// Missing overloads fail quietly: when no method matches, FirstOrDefault returns null and
        /// write?.Invoke skips the call. A type left out of this list shows up only as absent
        /// output, not as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(NewMetaGameGlobalStateMessage a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(PlayerUserDataMessage a, ProtoWriter b) { }

        /// <summary>
        /// Insertable.Sprite is written with its full path because DecorObject.Sprite, further
        /// down, shares the short name. The full path keeps the two parameter types apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.GuiTextData.Insertable.Sprite a, ProtoWriter b) { }

        /// <summary>
        /// Through MssWrite, an Insertable.Button held in a variable of a wider type still reaches
        /// this method, because the value's runtime type is tried. Only a direct call from inside
        /// this class binds by the argument's compile-time type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.GuiTextData.Insertable.Button a, ProtoWriter b) { }

        /// <summary>
        /// Character, Weapon and Destroyable are nested under FreeTrainingSpawnable. Each has its
        /// own overload, so a value typed only as a shared base would not bind to any of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.MetaGameConfigData.FreeTrainingSpawnable.Character a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.MetaGameConfigData.FreeTrainingSpawnable.Weapon a, ProtoWriter b) { }

        /// <summary>
        /// GetMethods returns every static non-public method of StandaloneTypeModel, whichever
        /// partial file declares it. A two-parameter Write added in another file therefore joins
        /// the same candidate set as the ones here, and it must not repeat one of their parameter
        /// types.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.MetaGameConfigData.FreeTrainingSpawnable.Destroyable a, ProtoWriter b) { }

        /// <summary>
        /// Each Menu state has its own overload. A caller holding the state under a wider static
        /// type will not reach these, so the argument must already have the exact nested type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.MetaGameGlobalState.Menu.Loading a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.MetaGameGlobalState.Menu.CharacterSelection a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.MetaGameGlobalState.Menu.Cutscene a, ProtoWriter b) { }

        /// <summary>
        /// When T and the value's runtime type are both MainMenu, both tests in the FirstOrDefault
        /// predicate select this one method and it runs. The ordering step makes a difference only
        /// when the two tests point at different methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.MetaGameGlobalState.Menu.MainMenu a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.MetaGameGlobalState.Menu.StageSummary a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.MetaGameGlobalState.Menu.Video a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.MetaGameGlobalState.Menu.Credits a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.MetaGameGlobalState.Menu.SurvivalResult a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.FunctionData.wait_objective.Instance a, ProtoWriter b) { }

        /// <summary>
        /// MssWrite matches the whole value's type and never looks inside it, so a collection of
        /// keyframes reaches none of the PosKey, HitKey, Shake or Function overloads. Only a
        /// collection type with its own overload, as with the Entry_s list further down, is
        /// dispatched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.RobotAnimation.Keyframe.PosKey a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.RobotAnimation.Keyframe.HitKey a, ProtoWriter b) { }

        /// <summary>
        /// Keyframe.Shake and JointFx.Shake share a short name. They are separate overloads only
        /// because their full paths differ, so never shorten either one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.RobotAnimation.Keyframe.Shake a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.RobotAnimation.Keyframe.Function a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.RobotInstance.JointFx.Shock a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.RobotInstance.JointFx.Shake a, ProtoWriter b) { }

        /// <summary>
        /// The enum overloads start here. An enum value passed as object or as its underlying
        /// integer type binds to none of them; the argument's static type must be the enum itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Platform a, ProtoWriter b) { }

        /// <summary>
        /// GlobalLobbyStateEnum is declared in CommonLib with no named members, so its default
        /// value is 0. A boxed value of it still matches here, because GetType on a boxed enum
        /// returns the enum type, not its underlying integer type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GlobalLobbyStateEnum a, ProtoWriter b) { }

        /// <summary>
        /// The parameter is the nested enum MachineId_s.Kind, not MachineId_s. Passing the
        /// containing struct will not resolve to this overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(MachineId_s.Kind a, ProtoWriter b) { }

        /// <summary>
        /// Enum arguments travel boxed in Invoke's argument array and are unboxed into the
        /// parameter. An enum value already converted to its underlying int has runtime type int,
        /// and no overload here takes int, so such a value is dropped rather than written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GlobalModeEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.PlayerUserData.MenuEventEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(PlayerSlotTypeEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GameplayStatusEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(SessionModeEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.MenuScreen.SubmenuEnum a, ProtoWriter b) { }

        /// <summary>
        /// StateEnum also appears under ChallengeOrCampaign, Versus and Training, and ModeEnum
        /// appears under both ChallengeOrCampaign and Training. The GameMode path is what separates
        /// these overloads, so it has to stay in full.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.GameMode.Survival.StateEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.GameMode.Survival.BonusEnum a, ProtoWriter b) { }

        /// <summary>
        /// Enums with the same numeric values still dispatch apart, since the lookup compares the
        /// boxed value's type and never its number. ChallengeOrCampaign.ModeEnum value 1 and
        /// Training.ModeEnum value 1 reach two different methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.GameMode.ChallengeOrCampaign.ModeEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.GameMode.ChallengeOrCampaign.StateEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.GameMode.Versus.StateEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.GameMode.Training.StateEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.GameMode.Training.ModeEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.BlendModeEnum a, ProtoWriter b) { }

        /// <summary>
        /// ReflectionStyleEnum is nested in DecorObject.Sprite. This is the type whose short name
        /// collides with Insertable.Sprite above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.DecorObject.Sprite.ReflectionStyleEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.DecorSpriteAnimation.Blink.BlinkTypeEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.DecorSpriteAnimation.Quake.QuakeTypeEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.DetailEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.DecorZoneEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.CharacterData.HitAnimationEnum a, ProtoWriter b) { }

        /// <summary>
        /// Parameter types with no BeatThemAll prefix, such as ValueModificationEnum, resolve
        /// through CommonLib itself or the using directives at the top of this namespace block.
        /// Dropping one of those directives breaks such declarations at compile time rather than
        /// changing dispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(ValueModificationEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.FunctionData.spawn_character.ChoiceModeEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.GameSessionModeEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.FunctionData.chr_throw_weapon.DropType a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.FunctionData.play_feedback.PlayPositionEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.FunctionData.chr_set_invincible_timer.TypeEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.FunctionData.chr_force_move.TargetTypeEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.MoveConditionEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.StanceEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.MoveCommandEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.Camera.ScrollingDirectionEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.FunctionData.set_display_train_warning.WarningEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(ComparisonEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.FunctionData.chr_jump_to_safe_place.DirectionEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.OnboardingTutorialModeEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.TrainingMoveEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.FunctionData.wait_objective.CommandEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.AlternateMoveEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.GameModeEnum a, ProtoWriter b) { }

        /// <summary>
        /// MssWrite's only effect is calling the chosen method: each Write returns void and
        /// Invoke's result is discarded. Dispatch therefore reports nothing back to Serialize about
        /// whether a match was found.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.ParticleEmitterData.EmitterRateAnimaEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.AnimatedParticlesManager.BehaviorEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.AnimatedParticlesManager.FadeEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BoolOverrideEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.SaveGame.RooStatus a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GamePadButtonEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.ActionEnum a, ProtoWriter b) { }

        /// <summary>
        /// The value is never checked against a range. A number outside GraphicsQualityEnum's named
        /// members, cast to that type, keeps the enum type after boxing and still dispatches here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.Configuration.GraphicsQualityEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.Configuration.ScreenShakeEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GraphicApiEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.Configuration.EffectQualityEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.Configuration.OverlayDetailsEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.Configuration.PostFxEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.Configuration.SmallFoodEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.Configuration.BigFoodEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(GamePadDisplayTypeEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.Configuration.HudDetailsEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.MetaGame.Configuration.DlcOverrideEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.AnimatedSprite.AnimationMode a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.Character.Plane a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.BtNodeInstance.ResultEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.AiTokenEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.AiCharacterController.BtRootEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.RawButtonEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.Character.UndergroundModeEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.Character.SpawnRenderingEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.Character.ParryStateEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.ActivableInstance.StateEnum a, ProtoWriter b) { }

        /// <summary>
        /// The collection overloads follow. For those, type equality compares constructed generic
        /// types, so a Dictionary with another key or value type, or a type derived from
        /// Dictionary, does not match the dictionary overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.com_to_meta_game.EndSessionEnum a, ProtoWriter b) { }

        /// <summary>
        /// The dictionary overload takes the whole map, keyed by string. Passing one of its
        /// List&lt;Entry_s&gt; values by itself binds to the list overload below instead, because
        /// overload resolution matches the exact static type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(Dictionary<string, List<Entry_s>> a, ProtoWriter b) { }

        /// <summary>
        /// This overload binds only when the static type is List&lt;Entry_s&gt;. An Entry_s[] or
        /// IEnumerable&lt;Entry_s&gt; argument has no matching overload and fails to compile.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(List<Entry_s> a, ProtoWriter b) { }

        /// <summary>
        /// EntryTypeEnum sits beside the Entry_s overloads but is a separate enum overload. Writing
        /// an Entry_s does not route through it unless a caller passes the enum value directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(EntryTypeEnum a, ProtoWriter b) { }

        /// <summary>
        /// Each dispatched call repeats the full GetMethods scan and filters every method in this
        /// class, so the length of this list adds to the cost of each write. The grouping of
        /// overloads in the file has no effect on which one is found.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.WeaponTypeEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.PickupData.FoodTypeEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.SpriteEffectEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.CollisionBoxEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.SpriteData.PixelStyleEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.ControllerRumbleData.Rumble.ShapeEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.AnimatedParticlesManager.BlendEnum a, ProtoWriter b) { }

        /// <summary>
        /// shakeStyle and zoomStyle are nested under FullScreenEffectData with lower-case names.
        /// The overloads must use those exact spellings, since C# type names are case-sensitive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.FullScreenEffectData.shakeStyle a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.FullScreenEffectData.zoomStyle a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.RenderLayerEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.ProjectileTypeEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.LevelObject.CameraTrigger.ConditionEnum a, ProtoWriter b) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.LevelObject.SpawnerTypeEnum a, ProtoWriter b) { }

        /// <summary>
        /// These methods are private, so code outside the class reaches them only through MssWrite
        /// or the MssWrite extension. Code inside the class that names one directly skips the
        /// reflection lookup and binds at compile time, where only the static argument type counts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(BeatThemAll.Gameplay.LevelObject.SpawnSideEnum a, ProtoWriter b) { }
    }
}
