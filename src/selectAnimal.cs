/*
 * Each frame this picks the object tagged animal that is nearest to the Player and drives a target
 * panel from it. The distance decides whether the panel is open, whether the player's
 * AnimationControl is in attack mode and whether the target's first child is shown. When the
 * target's root is tagged human, its name, sprite and health come from humanAnimatorControl and
 * humanHealth; otherwise they come from otherAnimal and otherAnimalHealth. Update chooses the band
 * and calls panelOpen and populateSlider, which share the target and isPanelOpen fields. Awake
 * closes the panel first, so isPanelOpen starts in step with it.
 */
using UnityEngine;
using UnityEngine.UI;
public class selectAnimal : MonoBehaviour
{
    public int[] otherAnimalID = { 3, 5, 8, 13, 18, 25 };
    public Sprite[] otherImage;
    /// <summary>
    /// An otherAnimal's animalID minus one indexes this array, so ID 1 gives Lion and ID 3 gives
    /// Buffalo.
    /// </summary>
    private string[] animalsName = { "Lion", "Bear", "Buffalo", "Elephant", "Rhino", "Gorilla", "Rooster", "Cow", "Tiger", "Sheep", "Bull", "Leopar", "Hippopotamus", "Hyena", "Chicken", "Rabbits", "Crocodile", "Giraffe", "Camel", "Gazelle", "Cheetah", "Giraffe", "Wolf", "Goat", "Fox",
        "Bulldog","Dachshund","Dobermann","Dalmatian","German Wolf", "Sheep Dog","Boar","Dragon", "Dinosaur","Woman","Men"};
    public Slider otherAnimalHealth; 
    public Image otherAnimalImage;
    public Text otherAnimalNameText;
    public Text otherAnimalHPText;

    public GameObject currentAnimal;
    public GameObject panel;
    public GameObject[] otherAnimal;
    public GameObject[] otherAnimals;

    /// <summary>
    /// humanAnimatorControl.id indexes this array directly, so id 0 gives Woman and id 1 gives Man.
    /// </summary>
    private string[] humanName = { "Woman", "Man"};
    public Sprite[] humanSprite;

    public Image animalImage; 
    /// <summary>
    /// Holds the value from the last panelOpen call, so sesCal runs only on a frame where the panel
    /// goes from closed to open.
    /// </summary>
    private bool isPanelOpen;
    /// <summary>
    /// This is the radius of the attack band; the notice band reaches three units further, so with
    /// 4 it covers distances from 4 up to 7.
    /// </summary>
    public int atackRange = 4;

    /// <summary>
    /// Kept between frames and never cleared.
    /// </summary>
    public Transform target;
    int selectanimalID;

    void Awake()
    {
        panelOpen(false);
    }
    // Use this for initialization
    void Start()
    { 
        // Game.animalID counts from one, so an ID of 3 selects otherImage[2]; this object needs a
        // Game component.
        animalImage.sprite = otherImage[gameObject.GetComponent<Game>().animalID - 1];
    }

    // Update is called once per frame
    void Update()
    {
        // Starting at infinity means the first animal always wins its comparison, so target is set
        // whenever any animal exists.
        float tempMaxDistance = Mathf.Infinity;

        // Both lookups repeat every frame, so newly spawned and destroyed objects are seen; a
        // Player-tagged object must exist for the distance calls below.
        otherAnimals = GameObject.FindGameObjectsWithTag("animal");
        currentAnimal = GameObject.FindWithTag("Player");
        if (otherAnimals.Length > 0)
        {
            foreach (GameObject animal in otherAnimals)
            {
                float tempDistance = Vector3.Distance(animal.transform.position, currentAnimal.transform.position);
                if (tempDistance < tempMaxDistance)
                {
                    tempMaxDistance = tempDistance;
                    target = animal.transform;
                }

            }
            if (target)
            {
                // The root's tag decides which components are read, not the tag of the object that
                // was found, so an animal-tagged child under a human root is handled as a human.
                if (target.root.gameObject.tag != "human")
                {

                    // With atackRange 4, a distance of 3 gives attack mode, 5.5 falls in the
                    // notice band and 8 closes the panel.
                    if (tempMaxDistance < atackRange)
                    {
                        if (!isPanelOpen)
                        {
                            panelOpen(true);

                        }
                        // Attack mode is set on the AnimationControl of the player's first child;
                        // the notice band below leaves it at its previous value.
                        currentAnimal.transform.GetChild(0).gameObject.GetComponent<AnimationControl>().isCheeting = true;
                        populateSlider();
                        // The target's first child shows only inside attack range and is hidden in
                        // both outer bands.
                        target.GetChild(0).gameObject.SetActive(true);
                    }
                    else if (tempMaxDistance < atackRange + 3)
                    {
                        if (!isPanelOpen)
                        {
                            panelOpen(true);
                            // This call runs only when the panel was closed, so it happens once
                            // each time the panel opens from this band, not every frame.
                            target.root.gameObject.GetComponent<otherAnimal>().sesCal();
                        }
                        populateSlider();
                        target.GetChild(0).gameObject.SetActive(false);

                    }
                    else
                    {
                        if (isPanelOpen)
                        {
                            panelOpen(false);
                        }
                        currentAnimal.transform.GetChild(0).gameObject.GetComponent<AnimationControl>().isCheeting = false;
                        target.GetChild(0).gameObject.SetActive(false);
                    }
                }
                else
                {
                    // Humans use the same distance bands, but their first child is never shown or
                    // hidden.
                    if (tempMaxDistance < atackRange)
                    {
                        if (!isPanelOpen)
                        {
                            panelOpen(true);

                        }
                        currentAnimal.transform.GetChild(0).gameObject.GetComponent<AnimationControl>().isCheeting = true;
                        populateSlider();

                    }
                    else if (tempMaxDistance < atackRange + 3)
                    {
                        if (!isPanelOpen)
                        {
                            panelOpen(true);
                            target.root.gameObject.GetComponent<humanAnimatorControl>().sesCal();
                        }
                        populateSlider();

                    }
                    else
                    {
                        if (isPanelOpen)
                        {
                            panelOpen(false);
                        }
                        currentAnimal.transform.GetChild(0).gameObject.GetComponent<AnimationControl>().isCheeting = false;
                    }
                }
            }

        }
        else
        {
            // With no animals the panel closes and attack mode ends, but target keeps its last value.
            panelOpen(false);
            currentAnimal.transform.GetChild(0).gameObject.GetComponent<AnimationControl>().isCheeting = false;
        }

    }
    public void panelOpen(bool isOpen)
    {
        // The flag is stored even when no panel is assigned, so the band logic still tracks the
        // open state without one.
        isPanelOpen = isOpen;
        if (panel)
        {

            panel.SetActive(isOpen);
        }

    }

    public void populateSlider()
    {

        if (target)
        {
            if (target.root.gameObject.tag != "human")
            {
                // otherAnimal.animalID counts from one like Game.animalID; the sprite lookup below
                // is skipped when otherImage is too short for the index.
                selectanimalID = target.root.gameObject.GetComponent<otherAnimal>().animalID - 1;
                string selectAnimalName = animalsName[selectanimalID];
                if (otherAnimalNameText)
                {
                    otherAnimalNameText.text = selectAnimalName;
                }
                if (otherImage.Length > selectanimalID)
                {

                    otherAnimalImage.sprite = otherImage[selectanimalID];

                }
                // If the root has no otherAnimalHealth, the name and sprite still update, but the
                // bar and text keep the previous target's values.
                if (target.root.gameObject.GetComponent<otherAnimalHealth>())
                {


                    // maxValue is set before value because Slider clamps value to its range; for
                    // example, health 150 against startHp 100 draws a full bar.
                    if (otherAnimalHealth)
                    {
                        otherAnimalHealth.maxValue = target.root.gameObject.GetComponent<otherAnimalHealth>().startHp;
                        otherAnimalHealth.value = target.root.gameObject.GetComponent<otherAnimalHealth>().health;
                    }
                    if (otherAnimalHPText)
                    {
                        // The text shows 0 for negative health, while the slider gets the raw
                        // value.
                        if (target.root.gameObject.GetComponent<otherAnimalHealth>().health <= 0)
                        {
                            otherAnimalHPText.text = "0";
                        }
                        else
                        {
                            otherAnimalHPText.text = target.root.gameObject.GetComponent<otherAnimalHealth>().health + "";
                        }

                    }


                }

            }
            else
            {
                // Unlike the animal branch, the human id is used as an index without subtracting
                // one.
                selectanimalID = target.root.gameObject.GetComponent<humanAnimatorControl>().id;
                string selectAnimalName = humanName[selectanimalID];
                if (otherAnimalNameText)
                {
                    otherAnimalNameText.text = selectAnimalName;
                }
                if (humanSprite.Length > selectanimalID)
                {

                    otherAnimalImage.sprite = humanSprite[selectanimalID];

                }
                // If the root has no humanHealth, the bar and text keep whatever the previous
                // target left there.
                if (target.root.gameObject.GetComponent<humanHealth>())
                {


                    if (otherAnimalHealth)
                    {
                        otherAnimalHealth.maxValue = target.root.gameObject.GetComponent<humanHealth>().startHp;
                        otherAnimalHealth.value = target.root.gameObject.GetComponent<humanHealth>().health;
                    }
                    if (otherAnimalHPText)
                    {
                        if (target.root.gameObject.GetComponent<humanHealth>().health <= 0)
                        {
                            otherAnimalHPText.text = "0";
                        }
                        else
                        {
                            otherAnimalHPText.text = target.root.gameObject.GetComponent<humanHealth>().health + "";
                        }

                    }


                }

            }
        }
    }

    void OnDrawGizmosSelected()
    {

        // currentAnimal is assigned only in Update, so the sphere appears once play has started;
        // its radius is atackRange.
        if (currentAnimal)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawWireSphere(currentAnimal.transform.position, atackRange);

        }

    }

}
