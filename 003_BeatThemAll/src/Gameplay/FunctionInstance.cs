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
    public PhysicalObjectBase MainBody
    {
        get
        {
            // Preference order: body, then character (a level object is no physical object).
            return body ?? character;
        }
    }

    public FunctionContext_s(LevelObject a)
    {
        sprite = null;
        levelObject = a;
        body = null;
        character = null;
        result = default;
    }

    public FunctionContext_s(AnimatedSprite a)
    {
        sprite = a;
        levelObject = null;
        body = null;
        character = null;
        result = default;
    }

    public FunctionContext_s(PhysicalObjectBase a, AnimatedSprite b, LevelObject c)
    {
        character = null;
        // body is assigned in the condition. character is set only when that body is a Character.
        if((body = a) is Character d)
        {
            character = d;
        }
        sprite = b;
        levelObject = c;
        result = default;
    }

    public void set_result(bool a)
    {
        // true maps to completed, false to failed.
        result = new[] { FunctionResultEnum.completed, FunctionResultEnum.failed }[a ? 0 : 1];
    }
}

public abstract class FunctionInstance
{
    [Tag(1)] public int functionDataId;
}

public static class function_data_extensions
{
    public static void try_execute(this FunctionData a, PhysicalObjectBase b = null, AnimatedSprite c = null, LevelObject e = null)
    {
        var context = new FunctionContext_s(b, c, e);

        // The entry is marked only for the duration of the call and cleared afterwards.
        LevelInstance.level.gameplay_state.current_script_function_entry = a.kind;
        a.execute(ref context);

        // A begin function that completes ends the current level event.
        if(a.kind == FunctionEnum.begin && context.result == FunctionResultEnum.completed)
        {
            LevelInstance.level.level_event_end();
        }

        LevelInstance.level.gameplay_state.current_script_function_entry = null;
    }
}
