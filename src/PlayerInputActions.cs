/*
 * Builds the input asset in code: a Player map whose four actions are kept in the PlayerActions
 * struct, and an ActionMapManager map with none. Enable and Disable switch every map at once.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class PlayerInputActions
{
    public InputActionAsset asset { get; } = ScriptableObject.CreateInstance<InputActionAsset>();
    public PlayerActions Player { get; }
    public InputActionMap ActionMapManager { get; }

    public PlayerInputActions()
    {
        InputActionMap player = asset.AddActionMap("Player");
        Player = new PlayerActions
        {
            Grab = player.AddAction("Grab"),
            Cancel = player.AddAction("Cancel"),
            CursorMovement = player.AddAction("CursorMovement"),
            ZoomOut = player.AddAction("ZoomOut")
        };
        ActionMapManager = asset.AddActionMap("ActionMapManager");
    }

    public void Enable() => asset.Enable();
    public void Disable() => asset.Disable();

    /// <summary>
    /// This is a struct, but its fields are references, so every copy reaches the same actions and
    /// subscriptions.
    /// </summary>
    public struct PlayerActions
    {
        public InputAction Grab, Cancel, CursorMovement, ZoomOut;
    }
}
