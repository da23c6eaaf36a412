/*
 * Moves a menu selection with keyboard or joystick axes, one step per press, and fires the chosen
 * entry's message. A subclass calls DetectInput to shift selectedIndex, MenuCycle to wrap it and
 * skip disabled entries, and CheckForSelection to act on it; MenuManager calls them in that order
 * each frame. These calls share state through the fields: canCount blocks repeated steps until the
 * axis reads zero again, and the sign of userInput sets the direction for skipping.
 */
using UnityEngine;
using System.Collections.Generic;
 
public abstract class BasicMenu : MonoBehaviour {
    
    public List<MenuItens> buttons;
    public GameObject selectedButton;
    public int selectedIndex = 0;
    /// <summary>
    /// Set when input reads zero and cleared after a step, so holding an axis moves the selection
    /// once until it is released.
    /// </summary>
    public bool canCount = false;
    public float userInput = 0;
    public bool locked;
    public bool isHorizontalMenu = true;

    protected void DetectInput()
    {
        // Runs before the new input is read, so it tests last frame's value; a zero there allows
        // the next step.
        if (userInput == 0)
        {
            canCount = true;
        }
        if (isHorizontalMenu)
        {
            // The keyboard axis is used whenever it is nonzero, and the joystick axis otherwise.
            userInput = Input.GetAxis("KbHorizontal") != 0 ? Input.GetAxis("KbHorizontal") : Input.GetAxis("Joy1Horizontal");
        }
        else
        {
            userInput = Input.GetAxis("KbVertical") != 0 ? Input.GetAxis("KbVertical") : Input.GetAxis("Joy1Vertical");
        }

        // When time is paused and both axes read zero, the arrow keys are read directly as a full
        // step of 1 or -1.
        if (Time.timeScale == 0 && userInput == 0)
        { // if menu game
            if (isHorizontalMenu)
            {
                if (Input.GetKey("right"))
                {
                    userInput = 1;
                }
                else if (Input.GetKey("left"))
                {
                    userInput = -1;
                }
            }
            else {
                if (Input.GetKey("up"))
                {
                    // Up gives -1 so the index moves toward earlier entries, the reverse of the
                    // sign a vertical axis gives for up.
                    userInput = -1;
                }
                else if (Input.GetKey("down"))
                {
                    userInput = 1;
                }
            }
        }

        // Only the sign counts: an axis value of 0.2 moves one step forward just as 1 does.
        if (userInput != 0 && canCount)
        {  // if hit left or right
            if (userInput > 0)
            {
                selectedIndex += 1;
            }
            else if (userInput < 0)
            {
                selectedIndex -= 1;
            }
            if (MenuAudioBehaviour.instance != null)
            {
                MenuAudioBehaviour.instance.PlayHover();
            }
            canCount = false;
        }
    }

    public virtual void CheckForSelection()
    {
        if (Input.GetButtonUp("KbStart") || Input.GetButtonUp("Joy1Start"))
        {
            // Entries with an empty message can't be chosen: they get no sound and no SendMessage.
            if (buttons[selectedIndex].message != string.Empty)
            {
                if (MenuAudioBehaviour.instance != null)
                {
                    MenuAudioBehaviour.instance.PlaySelect();
                }
                Debug.Log("Selected " + buttons[selectedIndex].item.name);
                // SendMessage calls a method of that name on the components of this GameObject.
                SendMessage(buttons[selectedIndex].message);
            }
        }
    }

    /// <summary>
    /// Wraps the index both ways, e.g. with 4 buttons 4 becomes 0 and -1 becomes 3, then steps past
    /// disabled entries in the direction of the input (forward when there is none), recursing until
    /// it lands on an enabled one; with none enabled the index stays.
    /// </summary>
    protected void MenuCycle()
    {
        if (selectedIndex > buttons.Count - 1)
        {
            selectedIndex = 0;
        }

        if (selectedIndex < 0)
        {
            selectedIndex = buttons.Count - 1;
        }

        if (!buttons[selectedIndex].enabled && buttons.Exists(b => b.enabled))
        {
            if (userInput >= 0) {
                selectedIndex += 1;
            }
            else if (userInput < 0)
            {
                selectedIndex -= 1;
            }

            MenuCycle();
        }

        // Set at the end of every call, so selectedButton follows the index after wrapping and
        // skipping.
        selectedButton = buttons[selectedIndex].item;
    }

}
