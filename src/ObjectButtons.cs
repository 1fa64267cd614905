/*
 * Hooks four buttons, by array position, to place, rotate, cancel and delete on the building
 * system.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ObjectButtons : MonoBehaviour
{
    [SerializeField]
    private Button[] _buttons;

    void Start()
    {
        // The array needs at least four entries. Rotate, cancel and delete all act on the held
        // piece, so those buttons are for when one is held.
        _buttons[0].onClick.AddListener(() =>
        {
            BuildingSystem.current.PlaceSelected();
        });
        _buttons[1].onClick.AddListener(() =>
        {
            BuildingSystem.current.RotateSelected();
        });
        _buttons[2].onClick.AddListener(() =>
        {
            BuildingSystem.current.CancelSelected();
        });
        _buttons[3].onClick.AddListener(() =>
        {
            BuildingSystem.current.DeleteSelected();
        });
    }

    
    void Update()
    {
        
    }
}
