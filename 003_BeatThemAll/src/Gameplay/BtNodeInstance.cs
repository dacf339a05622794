/*
 * Forms the runtime side of behavior tree nodes. Each call receives its node's data, so settings
 * stay in BtNodeData and per-run state stays in the instance. reset binds the instance to an AI
 * controller, and the character, target and walking helpers all read through that controller.
 * BtNodeInstanceBase casts the data to its concrete type before the shared reset, then passes it
 * to internal_reset. BtNode_s pairs a data node with its instance so that children can be walked.
 */
namespace BeatThemAll.Gameplay;

using CommonLib;

public abstract class BtNodeInstance
{
    [Tag(1)]
    public int collidingFrames;

    public abstract ResultEnum update(BtNodeData data);

    public virtual void reset(BtNodeData data)
    {
        // The tree is reset while its character is the one being updated.
        this.Controller = game.character?.controller as AiCharacterController;
    }

    public virtual void permanent_init(BtNodeData staticData)
    {
    }

    public virtual void permanent_update(BtNodeData staticData)
    {
    }

    /// <summary>
    /// Controller is only set in reset, so these accessors throw until reset has run. They also
    /// throw when the current character's controller is not an AiCharacterController.
    /// </summary>
    protected Character Character => this.Controller.Character;
    protected AiCharacterController Controller { get; private set; }
    protected Character TargetCharacter => this.Controller.Brain.Target;
    protected Fix DirectionTowardTarget => this.Controller.Brain.directionTowardTarget;

    /// <summary>
    /// This is the character's walk velocity divided by the small move's walk velocity, capped at
    /// 1.4. For example, 3 / 2 = 1.5 gives 1.4, and 1 / 2 gives 0.5.
    /// </summary>
    public Fix SmallMoveSpeedMultiplier => (this.Character.Behav.MoveAttribs.WalkVelocity / ((Move)this.DifficultySettings.smallMove).WalkVelocity).min((Fix)1.4);
    protected DifficultySettings DifficultySettings => game.DifficultySettings;
    protected bool Is3pOr4pExceptions => this.Controller.Brain.Is3pOr4pExceptions;

    /// <summary>
    /// The direction is normalized, so speedFactor alone sets the magnitude. Outside char 2D mode
    /// the facing follows the sign of x, and an x of 0 faces Right. In char 2D mode the camera man
    /// sets the orientation instead.
    /// </summary>
    protected void walk(FixVec2 targetDirection, Fix speedFactor)
    {
        this.Character.wantedMovement.move(targetDirection.normalized() * speedFactor);

        if (!GameScene.Instance.IsChar2DMode)
            this.Character.Behav.Direction = targetDirection.x < 0 ? Directions.Left : Directions.Right;
        else
            GameScene.Instance.CameraMan.setCharactersOrientation();
    }

    protected void walk(FixVec2 targetDirection)
    {
        this.walk(targetDirection, this.DifficultySettings.aiSpeedFactor);
    }

    /// <summary>
    /// This acts on the given character rather than on this.Character. Hitboxes without Char2d
    /// attributes keep their own data, and the others take the small move's hitbox that has the
    /// same ID.
    /// </summary>
    protected void update_move(Character character)
    {
        var move = (Move)this.DifficultySettings.smallMove;

        foreach (var hitbox in character.Behav.BehaviorSequence.Hitboxes)
        {
            if (!hitbox.HasChar2dAttribs)
            {
                continue;
            }

            hitbox.Char2d = move.Char2d.Hitboxes.Find(x => x.ID == hitbox.ID);
        }
    }

    public struct BtNode_s
    {
        public BtNodeData data;
        public BtNodeInstance instance;

        public BtNode_s(BtNodeData data, BtNodeInstance instance)
        {
            this.data = data;
            this.instance = instance;
        }

        /// <summary>
        /// True when either half is missing. Calling reset on such a pair would dereference a null
        /// instance.
        /// </summary>
        public bool IsNull => this.data == null || this.instance == null;

        public void reset()
        {
            this.instance.reset(this.data);
        }
    }

    public enum ResultEnum
    {
        inactive, // Non éxécuté encore.
        running, // En cours d'exécution.
        succeeded, // Le noeud a ajouté du contenu à ses enfants.
        failed, // Le noeud a échoué dans sa tache, et n'a donc rien ajouté à ses enfants.
    }
}

public abstract partial class BtNodeInstanceBase<TData, TInstance> : BtNodeInstance where TData : BtNodeData where TInstance : BtNodeInstance
{
    /// <summary>
    /// The cast comes first, so data of the wrong type throws before the controller is rebound. The
    /// base reset runs before internal_reset, so internal_reset can already use Character.
    /// </summary>
    public override void reset(BtNodeData staticData)
    {
        var data = (TData)staticData;
        base.reset(staticData);
        this.internal_reset(data);
    }

    /// <summary>
    /// Nodes that do not override this report inactive.
    /// </summary>
    protected virtual ResultEnum internal_update(TData data) => ResultEnum.inactive;
    protected abstract void internal_reset(TData data);
}
