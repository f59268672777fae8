/*
 * A player-controlled Unity component that reads horizontal input to set animation and facing,
 * spends water to plant trees through the planet script, and sprays water with its particle system
 * while Jump is held. The spray works on the planet script's shared hums and fires arrays, indexed
 * through ps.mod. Each frame the water level drifts with the humidity of the current tile, is
 * capped at 100, and loads the GameOver scene once it reaches zero. Start must run first, since it
 * caches the planet script and the particle modules that Update uses.
 */
using UnityEngine;

public class Lizard : MonoBehaviour
{
    public static Lizard Instance;
    [Range(0, 1f)]public float speed = 1f;
    [Range(1f, 100f)] public float waterAmount;
    public Vector2 movePosition = new Vector2();
    public bool isMoving = false;
    [HideInInspector]
    public Animator animator;
    public GameObject planet;
    PlanetScript ps;

    public GameObject SeedPrefab;

    public AudioSource fireExtinguishSound;
    new ParticleSystem particleSystem;
    ParticleSystem.MainModule particleMain;
    ParticleSystem.EmissionModule particleEmission;
    ParticleSystem.ShapeModule particleShape;
    bool currentlySpraying;
    public bool facingLeft;
    
    // Start is called before the first frame update
    void Start()
    {
        // Instance is set only here, so it stays null until this Start has run.
        Instance = this;
        animator = gameObject.GetComponent<Animator>();
        ps = planet.GetComponent<PlanetScript>();
        particleSystem = GetComponent<ParticleSystem>();
        particleMain = particleSystem.main;
        particleEmission = particleSystem.emission;
        particleShape = particleSystem.shape;
        // The spray stays off until updateWaterCannon sees Jump pressed.
        particleSystem.Stop();
    }

    // Update is called once per frame
    void Update()
    {
        movePosition = Vector2.zero;
        movePosition.x = Input.GetAxisRaw("Horizontal");
        // Only x is set, so normalizing turns any nonzero axis value into -1 or 1, for example 0.4
        // becomes 1, while 0 stays 0.
        movePosition.Normalize();
        animator.speed = speed;

        // Planting needs water above 0 but then takes 10, so a level of 5 drops to -5 and this
        // check loads GameOver on the next frame.
        if (waterAmount <= 0)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("GameOver");
        }
        if (Input.GetButtonDown("Fire1") && waterAmount > 0)
        {
            waterAmount -= 10f;
            ps.CreateTree(ps.rotationAngle, 0);
        }
        if (movePosition.x > 0)
        {
            animator.SetBool("IsMoving", true);
            animator.SetFloat("MoveX", speed);
            facingLeft = false;

            // Moves the spray emitter to the facing side. When no key is held, facingLeft and the
            // emitter keep their last values, so spraying continues in that direction.
            particleShape.position = new Vector2(2.5f, -0.3f);
            particleShape.rotation = new Vector3(0, 90);
        }
        else if (movePosition.x < 0)
        {
            animator.SetBool("IsMoving", true);
            animator.SetFloat("MoveX", -speed);
            facingLeft = true;

            particleShape.position = new Vector2(-2.5f, -0.3f);
            particleShape.rotation = new Vector3(0, -90);
        }
        else
        {
            animator.SetBool("IsMoving", false);
            isMoving = false;
        }

        int tile = ps.CurrentTile();

        updateWaterCannon();

        // At humidity 0.5 the water rises by 0.03 per frame, and at humidity 0 it falls by 0.02.
        // Only humidity above 0.2 refills it.
        waterAmount += 0.1f * (ps.hums[tile] - 0.2f);
        if (waterAmount >= 100)
        {
            waterAmount = 100;
        }

        SetWaterParticles();
    }

    /// <summary>
    /// Applies the same fixed spray settings again on every call.
    /// </summary>
    public void SetWaterParticles()
    {
        particleMain.simulationSpace = ParticleSystemSimulationSpace.World;
        particleMain.startSpeed = 10;

        particleEmission.rateOverTime = 50;

        particleShape.angle = 30;
        particleShape.radius = 1;
        particleShape.arcSpeed = 5;
    }

    private void updateWaterCannon()
    {
        if (Input.GetButtonDown("Jump"))
        {
            currentlySpraying = true;
            particleSystem.Play();
            Instance.animator.SetBool("IsShootingWater", true);
        }
        if (Input.GetButtonUp("Jump"))
        {
            currentlySpraying = false;
            particleSystem.Stop();
            Instance.animator.SetBool("IsShootingWater", false);
        }
        if (currentlySpraying)
        {
            // Holding Jump costs 0.1 water per frame on top of the humidity drift.
            waterAmount -= 0.1f;
            if (facingLeft)
            {
                // Facing left wets the tile three steps up and cools tiles at offsets 0 to +4. The
                // other branch mirrors this with negative offsets.
                ps.hums[ps.mod(ps.CurrentTile() + 3)] += .05f;

                ps.fires[ps.mod(ps.CurrentTile() + 4)] -= .05f;
                ps.fires[ps.mod(ps.CurrentTile() + 3)] -= .05f;
                ps.fires[ps.mod(ps.CurrentTile() + 2)] -= .05f;
                ps.fires[ps.mod(ps.CurrentTile() + 1)] -= .05f;
                ps.fires[ps.mod(ps.CurrentTile())] -= .05f;

                //play sound if there are water droplets falling where there is a burning tree
                for (int i = 0; i <= 4; i++)
                {
                    // Every tree is checked against each of the five tiles. The isPlaying test
                    // keeps the sound from restarting while it still plays.
                    foreach (GameObject tree in ps.trees)
                        if (ps.fires[ps.mod(ps.CurrentTile() + i)] > 0 && tree.GetComponent<TreeScript>().GetTile() == ps.mod(ps.CurrentTile() + i))
                            if (!fireExtinguishSound.isPlaying)
                                fireExtinguishSound.Play();


                }

                
            }
            else
            {
                ps.hums[ps.mod(ps.CurrentTile() - 3)] += .05f;

                ps.fires[ps.mod(ps.CurrentTile() - 4)] -= .05f;
                ps.fires[ps.mod(ps.CurrentTile() - 3)] -= .05f;
                ps.fires[ps.mod(ps.CurrentTile() - 2)] -= .05f;
                ps.fires[ps.mod(ps.CurrentTile() - 1)] -= .05f;
                ps.fires[ps.mod(ps.CurrentTile())] -= .05f;

                //play sound if there are water droplets falling where there is a burning tree
                for (int i = 4; i >= 0; i--)
                    foreach (GameObject tree in ps.trees)
                        if (ps.fires[ps.mod(ps.CurrentTile() - i)] > 0 && tree.GetComponent<TreeScript>().GetTile() == ps.mod(ps.CurrentTile() - i))
                            if (!fireExtinguishSound.isPlaying)
                                fireExtinguishSound.Play();


            }
        }
        // The emitter arc is set to loop on every call.
        particleShape.arcMode = ParticleSystemShapeMultiModeValue.Loop;
    }
}
