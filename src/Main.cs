/*
 * Rebuilds a seasonal garden when a season button is clicked, and picks a floor material for the
 * held piece. Each click parses the button's name as the season, destroys the container's children
 * and has the director make a new garden. The director gets the builder for that season and the
 * previous garden.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GardenBuilder;

public class Main : MonoBehaviour
{
    private int season;
    private Garden _garden;

    private GardenDirector _gDirector = new GardenDirector();

    [SerializeField]
    private Button[] _buttons;
    [SerializeField]
    private GameObject _container;
    [SerializeField]
    private Material[] _floorMats;
    [SerializeField]
    public Material _selected; 

    [SerializeField]
    public Renderer[] _worldObjects;

    /// <summary>
    /// Set in Awake, so scripts reading Instance from their Start see this object.
    /// </summary>
    private static Main _instance;

    public static Main Instance { get { return _instance; } }

    // Start is called before the first frame update
    void Start()
    {
        foreach(Button b in _buttons)
        {
            b.onClick.AddListener(() =>
            {
                // int.Parse throws on a name that isn't a number; 1, 2 and 3 pick summer, fall and
                // winter, and any other number picks spring.
                season = int.Parse(b.name);
                for(int i = 0; i < _container.transform.childCount; i++)
                {
                    // Destroy waits until the end of the frame, so childCount holds still during
                    // the loop and every child is visited.
                    Destroy(_container.transform.GetChild(i).gameObject);
                }
                switch (season) {
                    case 1:
                        _garden = _gDirector.Make(new SummerGardenBuilder(), _garden);
                        break;
                    case 2:
                        _garden = _gDirector.Make(new FallGardenBuilder(), _garden);
                        break;
                    case 3:
                        _garden = _gDirector.Make(new WinterGardenBuilder(), _garden);
                        break;
                    default:
                        _garden = _gDirector.Make(new SpringGardenBuilder(), _garden);
                        break;
                }
            });
        }
    }

    private void Awake()
    {
        _instance = this;
    }

    public void SelectMat(int i)
    {
        // An index outside the material array throws. Setting materialSelected afterwards stops
        // InitializeWithObject and PlacedObject from picking a new piece.
        WallMats._canChange = true;
        _selected = _floorMats[i];
        BuildingSystem.current.PlaceSelected();
        BuildingSystem.current.materialSelected = true;
    }

    public void ReturnToMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
