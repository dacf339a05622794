/*
 * Declares, inside the sealed partial StandaloneTypeModel that extends protobuf-net's TypeModel,
 * one private static Write overload for each of many gameplay, meta-game, decor, function-data and
 * CommonLib types, each taking the object and a ProtoWriter. Every body is empty: no overload
 * reads its object, calls the writer or calls another overload, so the writer comes back exactly
 * as it was passed in. No fields or other state are shared, and no call order is needed among
 * them. Callers inside the partial class reach a given method only through the type of the
 * argument they pass.
 */
using System.Runtime.CompilerServices;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;
using ProtoBuf;
namespace CommonLib
{
    public sealed partial class StandaloneTypeModel : TypeModel
    {
        /// <summary>
        /// MethodImplOptions.NoInlining stops the JIT from folding this method into its caller, so
        /// each call stays a separate frame and shows up under its own signature in a stack trace.
        /// Because neither parameter is dereferenced, a null a or a null b goes through without an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtMoveToOtherSideOfTargetInstance a, ProtoBuf.ProtoWriter b)
        {
        }
        /// <summary>
        /// The overload is chosen at compile time from the argument's static type. A value typed as
        /// BtMoveTowardTarget binds here, while one typed as BtMoveTowardTargetInstance binds to
        /// the next method, even though both sit side by side.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtMoveTowardTarget a, ProtoBuf.ProtoWriter b)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtMoveTowardTargetInstance a, ProtoBuf.ProtoWriter b)
        {
        }
        /// <summary>
        /// Whatever fields a BtSmallMove holds, the writer's position and contents after this call
        /// match those before it, since the body makes no call on b.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtSmallMove a, ProtoBuf.ProtoWriter b)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtSmallMoveInstance a, ProtoBuf.ProtoWriter b)
        {
        }
        /// <summary>
        /// Being private and static, this can only be called from code inside StandaloneTypeModel,
        /// in any of its partial files, and it needs no model instance, so no per-model setting can
        /// change what it does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtWait a, ProtoBuf.ProtoWriter b)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtWaitInstance a, ProtoBuf.ProtoWriter b)
        {
        }
        /// <summary>
        /// BtWaitFor and BtWaitForInstance each have their own method, like every other pair here,
        /// so changing the body of one has no effect on the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtWaitFor a, ProtoBuf.ProtoWriter b)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtWaitForInstance a, ProtoBuf.ProtoWriter b)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtCheckPhase a, ProtoBuf.ProtoWriter b)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtCheckPhaseInstance a, ProtoBuf.ProtoWriter b)
        {
        }
        /// <summary>
        /// The partner overload two methods down takes BtCheckTargetInstance, so the Instance type
        /// that goes with BtCheckTargetDecorator is found under that name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtCheckTargetDecorator a, ProtoBuf.ProtoWriter b)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtCheckTargetInstance a, ProtoBuf.ProtoWriter b)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtCooldownDecorator a, ProtoBuf.ProtoWriter b)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtCooldownDecoratorInstance a, ProtoBuf.ProtoWriter b)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtFunctionDecorator a, ProtoBuf.ProtoWriter b)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtFunctionDecoratorInstance a, ProtoBuf.ProtoWriter b)
        {
        }
        /// <summary>
        /// None of the Bt overloads calls another, so they may run in any order or not at all
        /// without leaving the writer in a different state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtParallel a, ProtoBuf.ProtoWriter b)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtParallelInstance a, ProtoBuf.ProtoWriter b)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtParallelSelector a, ProtoBuf.ProtoWriter b)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtParallelSelectorInstance a, ProtoBuf.ProtoWriter b)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtRandomSelector a, ProtoBuf.ProtoWriter b)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtRandomSelectorInstance a, ProtoBuf.ProtoWriter b)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtSelector a, ProtoBuf.ProtoWriter b)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtSelectorInstance a, ProtoBuf.ProtoWriter b)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtSequence a, ProtoBuf.ProtoWriter b)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtSequenceInstance a, ProtoBuf.ProtoWriter b)
        {
        }
        /// <summary>
        /// BtTokenDecorator and BtTokenDecoratorInstance end the run of Bt-prefixed pairs. Every
        /// type in that run has exactly one overload of its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtTokenDecorator a, ProtoBuf.ProtoWriter b)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.BtTokenDecoratorInstance a, ProtoBuf.ProtoWriter b)
        {
        }

        /// <summary>
        /// From AirHit onward the parameter types have no Bt prefix, and each type in this stretch,
        /// up to StandWalk, has a single overload with no Instance partner in this file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.AirHit a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.AirLightHit a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.AirMove a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.Crouch a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.CrouchGuard a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.CrouchGuardHit a, ProtoBuf.ProtoWriter b)
        {
        }

        /// <summary>
        /// GroundHitState has its own overload even though it sits among the Crouch types. If
        /// CrouchHit derived from it, a value typed as CrouchHit would still bind to the next
        /// method, because C# picks the most specific applicable overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.GroundHitState a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.CrouchHit a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.CrouchMove a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.Dash a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.Disapear a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.Jump a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.OnGround a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.StandDie a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.StandGuard a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.StandGuardHit a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.StandHit a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.StandMove a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.StandWalk a, ProtoBuf.ProtoWriter b)
        {
        }

        /// <summary>
        /// AiCharacterController and its nested AiCharacterController.MoveInfo_s are distinct types
        /// with separate overloads, so a call for the controller never reaches the method for the
        /// nested type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.AiCharacterController a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.AiToken_s a, ProtoBuf.ProtoWriter b)
        {
        }

        /// <summary>
        /// Only the closed type PhysicalObjectRef_s&lt;Character&gt; binds here. A
        /// PhysicalObjectRef_s built over any other type argument has no overload in this file, and
        /// C# does not convert between differently closed generic types.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.PhysicalObjectRef_s<global::BeatThemAll.Gameplay.Character> a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.AiCharacterController.MoveInfo_s a, ProtoBuf.ProtoWriter b)
        {
        }

        /// <summary>
        /// This is separate from the AiCharacterController overload above. A caller holding either
        /// controller type reaches a different method, and neither method uses its argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.PlayerCharacterController a, ProtoBuf.ProtoWriter b)
        {
        }

        /// <summary>
        /// CommonLib types are named with global:: even though this class lives in CommonLib. The
        /// prefix starts name lookup at the root namespace, so a member of StandaloneTypeModel or
        /// TypeModel named CommonLib or BeatThemAll cannot capture these parameter types.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::CommonLib.AssetDependencyCacheData a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::CommonLib.AssetDependencyCacheData.Dependencies_s a, ProtoBuf.ProtoWriter b)
        {
        }

        /// <summary>
        /// Dependencies_s and StringAssetId_s, both nested in AssetDependencyCacheData, each have
        /// their own overload, so the outer type's method does not cover them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::CommonLib.AssetDependencyCacheData.StringAssetId_s a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::CommonLib.NetworkData_s a, ProtoBuf.ProtoWriter b)
        {
        }

        /// <summary>
        /// The GameCondition types live under BeatThemAll.MetaGame rather than Gameplay. There are
        /// nine overloads, from StoryStageFinished through SurvivalRequiresDLCCondition, one for
        /// each condition type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.MetaGame.GameCondition.StoryStageFinished a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.MetaGame.GameCondition.CampaignAllStagesFinished a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.MetaGame.GameCondition.AllStagesAverageMinimumRank a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.MetaGame.GameCondition.Constant a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.MetaGame.GameCondition.PreviousStageCompleted a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.MetaGame.GameCondition.IsNewGame a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.MetaGame.GameCondition.LegacyModeOff a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.MetaGame.GameCondition.SurvivalReward a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.MetaGame.GameCondition.SurvivalRequiresDLCCondition a, ProtoBuf.ProtoWriter b)
        {
        }

        /// <summary>
        /// Five GameMode overloads follow: ChallengeOrCampaign, Versus, LevelTest, Survival and
        /// Training. Each one binds only to its own mode type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.MetaGame.GameMode.ChallengeOrCampaign a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.MetaGame.GameMode.Versus a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.MetaGame.GameMode.LevelTest a, ProtoBuf.ProtoWriter b)
        {
        }

        /// <summary>
        /// GameMode.Survival and DecorModifier.Survival further down share a simple name but are
        /// different types. The full global:: path in each signature keeps the two overloads apart,
        /// and shortening both to Survival could make that name ambiguous.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.MetaGame.GameMode.Survival a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.MetaGame.GameMode.Training a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.DecorModifier.Visibilty a, ProtoBuf.ProtoWriter b)
        {
        }

        /// <summary>
        /// NameAndStep_s is nested in DecorModifier.Visibilty and has its own overload, separate
        /// from the one just above for its enclosing type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.DecorModifier.Visibilty.NameAndStep_s a, ProtoBuf.ProtoWriter b)
        {
        }

        /// <summary>
        /// The overload for DecorModifier itself comes after its nested types. Where an overload
        /// sits in the source does not affect which one a call binds to, so these methods can be
        /// reordered freely.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.DecorModifier a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.DecorModifier.Survival a, ProtoBuf.ProtoWriter b)
        {
        }

        /// <summary>
        /// ExclusionGroup is nested two levels deep, inside DecorModifier.Survival, so its
        /// signature needs that full path after Gameplay to name it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.DecorModifier.Survival.ExclusionGroup a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.DecorModifier.Displacement a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.DecorModifier.Displacement.MotionData a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.DecorModifier.Elevator a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.DecorModifier.ScrollerSpeed a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.DecorModifier.MusicSyncEvent a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.DecorModifier.SelfVisibilty a, ProtoBuf.ProtoWriter b)
        {
        }

        /// <summary>
        /// DecorModifier.BlinkSmoothColor here and DecorSpriteAnimation.BlinkSmoothColor further
        /// down are different parameter types. A call passing one of them never reaches the other's
        /// overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.DecorModifier.BlinkSmoothColor a, ProtoBuf.ProtoWriter b)
        {
        }

        /// <summary>
        /// Sprite is nested in DecorObjectInstance, while the Group, Zone, Scroller, Emitter and
        /// Sound types that follow are nested in DecorObject. The two outer types differ, so these
        /// are separate parameter types.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.DecorObjectInstance.Sprite a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.DecorObject.Group a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.DecorObject.Zone a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.DecorObject.Scroller a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.DecorObject.Emitter a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.DecorObject.Sound a, ProtoBuf.ProtoWriter b)
        {
        }

        /// <summary>
        /// Seven DecorSpriteAnimation overloads follow, from Scroll through Quake, each for its own
        /// nested type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.DecorSpriteAnimation.Scroll a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.DecorSpriteAnimation.Blink a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.DecorSpriteAnimation.BlinkSmooth a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.DecorSpriteAnimation.BlinkSmoothColor a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.DecorSpriteAnimation.Rotate a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.DecorSpriteAnimation.BackAndForth a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.DecorSpriteAnimation.Quake a, ProtoBuf.ProtoWriter b)
        {
        }

        /// <summary>
        /// The FunctionData types are named in lower case, some with underscores, exactly as
        /// declared. multiple needs no prefix, while and, or and not below are written with @.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.FunctionData.multiple a, ProtoBuf.ProtoWriter b)
        {
        }

        /// <summary>
        /// The @ prefix makes and a verbatim identifier, so it is read as a type name in every
        /// context, including places where and would otherwise act as a pattern keyword. The @ is
        /// not part of the name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.FunctionData.@and a, ProtoBuf.ProtoWriter b)
        {
        }

        /// <summary>
        /// FunctionData.@or and FunctionData.or name the same type, so a call site may use either
        /// spelling and still reach this overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.FunctionData.@or a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.FunctionData.@not a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.FunctionData.play_feedback a, ProtoBuf.ProtoWriter b)
        {
        }

        /// <summary>
        /// play_feedback and stop_feedback are separate parameter types, so each call binds to just
        /// one of these two adjacent methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.FunctionData.stop_feedback a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.FunctionData.spawn_particle a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.FunctionData.chr_spawn_projectile a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.FunctionData.pop_level a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.FunctionData.spawn_timeline a, ProtoBuf.ProtoWriter b)
        {
        }

        /// <summary>
        /// spawn_timeline and finish_spawned_timeline each have their own overload, and nothing
        /// here links the two calls or requires one to come before the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.FunctionData.finish_spawned_timeline a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.FunctionData.post_audio_event a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.FunctionData.check_game_mode a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.FunctionData.chr_modify_speed a, ProtoBuf.ProtoWriter b)
        {
        }

        /// <summary>
        /// FixModifier_s belongs to CommonLib, not FunctionData, even though it sits between two
        /// FunctionData overloads. Its position in the file does not tie it to chr_modify_speed
        /// above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::CommonLib.FixModifier_s a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.FunctionData.chr_throw_grabbed_character a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.FunctionData.chr_turn a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.FunctionData.chr_turn_grabbed_character a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.FunctionData.chr_throw_weapon a, ProtoBuf.ProtoWriter b)
        {
        }

        /// <summary>
        /// chr_freeze_everything_else and deactivate_freeze_effect below are separate types with
        /// separate methods, and neither method keeps state that the other could see.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.FunctionData.chr_freeze_everything_else a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.FunctionData.deactivate_freeze_effect a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.FunctionData.chr_set_invincible_timer a, ProtoBuf.ProtoWriter b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.FunctionData.displacement_toward_target a, ProtoBuf.ProtoWriter b)
        {
        }

        /// <summary>
        /// This is the last overload in the file. As with the others, the ProtoWriter's state
        /// afterwards equals its state before, so any data for chr_force_falling on the stream
        /// comes from code outside these methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(global::BeatThemAll.Gameplay.FunctionData.chr_force_falling a, ProtoBuf.ProtoWriter b)
        {
        }
    }
}
