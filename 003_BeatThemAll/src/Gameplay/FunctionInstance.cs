/*
 * Runs data-driven functions. FunctionContext_s carries the sprite, level object, body and
 * character for one call and records its result. try_execute builds the context, marks the
 * function kind as the gameplay state's current entry while it runs, and ends the level event when
 * a begin function completes.
 */
using CommonLib;

namespace BeatThemAll.Gameplay;

//----------------------------------------------------------
// Instance

public struct FunctionContext_s
{
    public AnimatedSprite sprite;
    public LevelObject levelObject;
    public PhysicalObjectBase body;
    public Character character;
    public FunctionResultEnum result;
    /// <summary>
    /// With the constructors shown, character is set only from body, so this returns body whenever
    /// body is set.
    /// </summary>
    public PhysicalObjectBase MainBody
    {
        get
        {
            // Preference order: body, then character (a level object is no physical object).
            return body ?? character;
        }
    }

    public FunctionContext_s(LevelObject levelObject)
    {
        sprite = null;
        this.levelObject = levelObject;
        body = null;
        character = null;
        result = default;
    }

    public FunctionContext_s(AnimatedSprite sprite)
    {
        this.sprite = sprite;
        levelObject = null;
        body = null;
        character = null;
        result = default;
    }

    public FunctionContext_s(PhysicalObjectBase body, AnimatedSprite sprite, LevelObject levelObject)
    {
        character = null;
        // character is filled only when the body is a Character.
        if((this.body = body) is Character chr)
        {
            character = chr;
        }
        this.sprite = sprite;
        this.levelObject = levelObject;
        result = default;
    }

    public void set_result(bool succeeded)
    {
        // true maps to completed and false to failed.
        result = new[] { FunctionResultEnum.completed, FunctionResultEnum.failed }[succeeded ? 0 : 1];
    }
}

public abstract class FunctionInstance
{
    [Tag(1)] public int functionDataId;
}

public static class function_data_extensions
{
    /// <summary>
    /// All context parts are optional and default to null.
    /// </summary>
    public static void try_execute(this FunctionData function, PhysicalObjectBase body = null, AnimatedSprite sprite = null, LevelObject levelObject = null)
    {
        var context = new FunctionContext_s(body, sprite, levelObject);

        // The current entry names this function only while it runs; it is set back to null after.
        LevelInstance.level.gameplay_state.current_script_function_entry = function.kind;
        function.execute(ref context);

        // Only a begin function that reports completed ends the level event; failed or unset
        // results leave it running.
        if(function.kind == FunctionEnum.begin && context.result == FunctionResultEnum.completed)
        {
            LevelInstance.level.level_event_end();
        }

        LevelInstance.level.gameplay_state.current_script_function_entry = null;
    }
}
