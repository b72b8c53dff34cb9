/*
 * Owns the generated input actions for the player. Awake builds them, caches the Player map and
 * asset, and finds the PlayerInput and UIManager on objects tagged Player and MenuManager.
 * Enabling or disabling this component switches all actions, the ActionMapManager map and the UI
 * manager together. DisableActionFor mutes one action for a set time through a coroutine.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class PlayerInputHandler : MonoBehaviour
{
    public PlayerInputActions InputActions { get; private set; }
    public PlayerInputActions.PlayerActions PlayerActions { get; private set; }
    public InputActionAsset InputActionAsset { get; private set; }
    public PlayerInput PlayerInput { get; private set; }
    public UIManager UIManager { get; private set; }

    public void Awake()
    {
        InputActions = new PlayerInputActions();
        PlayerActions = InputActions.Player;
        InputActionAsset = InputActions.asset;

        PlayerInput = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerInput>();

        UIManager = GameObject.FindGameObjectWithTag("MenuManager").GetComponent<UIManager>();
    }

    public void OnEnable() 
    {
        InputActions.Enable();
        InputActions.ActionMapManager.Enable();

        UIManager.Enable();
    }

    public void OnDisable()
    {
        InputActions.Disable();
        InputActions.ActionMapManager.Disable();

        UIManager.Disable();
    }

    public void DisableActionFor(InputAction action, float seconds)
    {
        StartCoroutine(DisableAction(action, seconds));
    }

    System.Collections.IEnumerator DisableAction(InputAction action, float seconds)
    {
        action.Disable();
        // WaitForSeconds counts scaled time, so while Time.timeScale is 0 the action stays
        // disabled.
        yield return new WaitForSeconds(seconds);
        action.Enable();
    }
}
