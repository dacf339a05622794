/*
 * Turns a touch-pad configuration sequence into controller bindings. When FingersToCheck2.Checker
 * accepts the touches, HandleTouchPadConfigScreen gets a controller id, taking it from the arcade
 * pad's data or, when no pad is given, from the config screen. It then walks
 * FingersToCheck2.totalTouchCheck against a grid of expected points. Each entry that hits the
 * current grid point gets the next action in a fixed order. The resulting binding list replaces
 * the node definition's bindings through UpdateDefinition.
 */
using System.Collections.Generic;
using CommonLib;
using BeatThemAll.MetaGame;
using ControlForge;

namespace BeatThemAll
{
    public sealed class GuiArcadePadComponentData : GuiComponentData
    {
        // no extra fields
    }
    public sealed class GuiArcadePadComponentInstance : GuiComponentInstanceBase<GuiArcadePadComponentData>
    {
        Dictionary<int, GuiArcadePadInstance.Slot> touchedSlots = new(); // optim to avoid reassigning an obj

        #region Prefab and draw functions
        [M(O.NoInlining)] protected sealed override void internal_touch_update(GuiArcadePadComponentData data) 
        {
        }

        void HandleTouchPadConfigScreen(List<Vec2> touches, GuiArcadePadInstance arcadePad, TouchpadConfigScreen configScreen)
        {
            ControllerId controllerId = default;

            // Nothing changes unless the checker accepts the touch list.
            if (FingersToCheck2.Checker(touches))
            {
                if (arcadePad == null)
                {
                    controllerId = App.Instance.inputState.ControlForgeSu1.FindControllerById((uint)configScreen.ActionConfig.controllerId);
                }
                else
                {
                    controllerId = App.Instance.inputState.ControlForgeSu1.FindControllerById((uint)arcadePad.Data.controllerId);
                }
                var nodeDefinition = new NodeDefinition();
                nodeDefinition.Controllers.Add(controllerId);
                var tempBindings = new List<BindingDefinition>();
                var tempBinding = new BindingDefinition();
                float rowPosX = 0, rowPosY = 0;
                int i = 0;
                float repeatAvoid = 0;
                // i is still 0 in this loop, so every entry equal to (628, 228) takes the first
                // case. repeatAvoid counts those entries and rowPosY becomes 228; with no such
                // entry rowPosY stays 0.
                foreach(var e in FingersToCheck2.totalTouchCheck)
                    if (e.Compare(new Vec2() { x = 628f, y = 228f }))
                    {
                        switch(i)
                        {
                            case 0: repeatAvoid++; rowPosY = 228f; break;
                            case 1: rowPosY = 429f; break;
                            case 2: rowPosY = 627f; break;
                            case 3: rowPosY = 852f; break;
                        }
                    }
                        
                // This is a single pass in list order. Each entry is compared with the current
                // grid point, which only moves after a hit, so hits must appear in grid order.
                // Example with repeatAvoid 0 and rowPosY 228: the points are (628, 228), (766,
                // 228), (904, 228) and (1042, 228), then (628, 278) for the second row.
                foreach (var e in FingersToCheck2.totalTouchCheck)
                    if(e.Compare(new Vec2() { x = 628f - (repeatAvoid * 1.15f) + rowPosX, y = rowPosY }))
                    {
                        
                        switch (i)
                        {
                            case 0: tempBinding.Id = Actions.Touch_Left; break;
                            case 1: tempBinding.Id = Actions.Touch_Right; break;
                            case 2: tempBinding.Id = Actions.Touch_Up; break;
                            case 3: tempBinding.Id = Actions.Touch_Down; break;
                            case 4: tempBinding.Id = Actions.Attack; break;
                            case 5: tempBinding.Id = Actions.Jump; break;
                            case 6: tempBinding.Id = Actions.Special; break;
                            case 7: tempBinding.Id = Actions.Dash; break;
                            case 8: tempBinding.Id = Actions.OrderAction; break;
                            case 9: tempBinding.Id = Actions.Taunt; break;
                            case 10: tempBinding.Id = Actions.SeriousSpecial; break;
                            case 11: tempBinding.Id = Actions.ComboReset; break;
                            case 12: tempBinding.Id = Actions.LockOn; break;
                        }

                        // A fresh BindingDefinition follows each add, so no two entries in
                        // tempBindings share one object.
                        tempBindings.Add(tempBinding);
                        tempBinding = new BindingDefinition();
                        i++;
                        rowPosX += 138;
                        // Rows hold four actions. After the 4th, 8th and 12th hit, the point moves
                        // down 50 and back to the left column, and the x shift from repeatAvoid is
                        // dropped.
                        if (i == 4 || i == 8 || i == 12)
                        {
                            rowPosY += 50;
                            rowPosX = 0;
                            repeatAvoid = 0;
                        }
                        // The thirteenth action, LockOn, ends the scan.
                        if (i == 13)
                            break;
                    }

                // With no hits, the node's bindings are cleared and the empty definition is still
                // sent.
                nodeDefinition.Bindings.Clear();
                nodeDefinition.Bindings.AddRange(tempBindings);
                App.Instance.inputState.ControlForgeSu1.UpdateDefinition(nodeDefinition);

            }
        }
        #endregion

    }
}
