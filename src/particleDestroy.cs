/*
 * Breaks an object apart when it touches the foundryRing1 object, a Projectile or a shipPart. It
 * sprays dust, spawns fragment prefabs chosen by its own name, then destroys itself. A shipPart
 * hit while player health is at or below zero also spawns a burst from shipParticles. Callers set
 * particleCount, spread and tempArray before each destruction call. A trigger must set direction
 * first, because dust and angled bursts read its rotation.
 */
using System;
using UnityEngine;

[Serializable]
public class particleDestroy : MonoBehaviour
{
    public GameObject PlayerObject;
    private player playerScript;
    public GameObject[] objectParticles = new GameObject[10];
    public GameObject[] shipParticles = new GameObject[10];
    private UnityEngine.Random rand;
    private GameObject[] tempArray;
    private Transform direction; 
    private int spread;
    private int particleCount;

    public particleDestroy()
    {
        tempArray = objectParticles;
    }

    public virtual void Start()
    {
        playerScript = (player)PlayerObject.GetComponent(typeof(player));
        // Assigned again here because Unity fills serialized fields after the constructor runs.
        // This way tempArray refers to the array set in the inspector.
        tempArray = objectParticles;
    }

    public virtual void OnTriggerEnter2D(Collider2D temp)
    {
        direction = temp.transform;
        if (temp.gameObject.name == "foundryRing1") preDestruction();
        if (temp.gameObject.tag == "Projectile") preDestruction();
        if (temp.gameObject.tag == "shipPart")
        {
            preDestruction();
            // This runs after preDestruction has called Destroy. Unity removes the object only at
            // the end of the frame, so transform.position is still usable here.
            if (player.currentHealth <= 0) shipDestruction();
        }
    }

    public virtual void preDestruction()
    {
        DustSpawn(50);

        if (name == "smallAsteroid(Clone)")
        {
            // Integer Random.Range excludes its maximum, so this gives 2 to 7. Destruction spawns
            // one more than particleCount, which means 3 to 8 fragments.
            particleCount = UnityEngine.Random.Range(2, 8);
            spread = 0;
            destruction(2);
        }

        if (name == "mediumAsteroid(Clone)")
        {
            particleCount = UnityEngine.Random.Range(2, 4);
            spread = 40;
            destruction(2);
            particleCount = UnityEngine.Random.Range(2, 4);
            spread = 0;
            destruction(5);

        }

        if (name == "largeAsteroid(Clone)")
        {
            particleCount = UnityEngine.Random.Range(2, 4);
            spread = 40;
            destruction(2);
            particleCount = UnityEngine.Random.Range(1, 3);
            spread = 90;
            destruction(5);
            particleCount = UnityEngine.Random.Range(1, 3);
            spread = 0;
            destruction(8);
        }

        if (name == "asteroidPiece1(Clone)" || name == "asteroidPiece2(Clone)" || name == "asteroidPiece3(Clone)")
        {
            particleCount = UnityEngine.Random.Range(1, 4);
            spread = 35;
            destruction(2);
        }

        if (name == "asteroidPieceLarge1(Clone)"
            || name == "asteroidPieceLarge2(Clone)"
            || name == "asteroidPieceLarge3(Clone)")
        {
            spread = 0;
            particleCount = UnityEngine.Random.Range(2, 6);
            destruction(2);
            spread = 35;
            particleCount = UnityEngine.Random.Range(1, 3);
            destruction(5);
        }
        Destroy(gameObject);
        //destroy asteroid
    }

    public virtual void shipDestruction()
    {
        //destroy ship
        tempArray = shipParticles;
        // Switches tempArray to ship pieces from here on. Index 0 gets a fixed 201 spawns,
        // followed by three groups of 1 to 50 around indices 2, 5 and 8.
        spread = 0;
        particleCount = 200;
        destruction(0);
        particleCount = UnityEngine.Random.Range(0,50);
        destruction(2);
        particleCount = UnityEngine.Random.Range(0,50);
        destruction(5);
        particleCount = UnityEngine.Random.Range(0,50);
        destruction(8);
    }


    public virtual void destruction(int arrayLocation)
    {
        // The loop body picks j before the step spawns, so every spawn uses a fresh index. An
        // arrayLocation of 2 gives j from 1 to 3, 5 gives 4 to 6, 8 gives 7 to 9, and 0 gives 0.
        // The loop runs particleCount + 1 times and leaves particleCount at -1.
        int j = 0;
        // With a spread of 0, each fragment gets a random full-circle heading. Otherwise, headings
        // fall from spread degrees below to one degree short of spread above the colliding
        // object's z rotation.
        if (spread == 0)
        {
            for (; particleCount >= 0; particleCount--, Instantiate(tempArray[j],
                                                                    transform.position,
                                                                    Quaternion.Euler(0,
                                                                                     0,
                                                                                     UnityEngine.Random.Range(0f, 360f))))
                if (arrayLocation != 0) j = UnityEngine.Random.Range(arrayLocation - 1, arrayLocation + 2);
                else j = 0;
        }

        else for (; particleCount >= 0; particleCount--, Instantiate(tempArray[j],
                                                                    transform.position,
                                                                    Quaternion.Euler(0,
                                                                                     0,
                                                                                     direction.rotation.eulerAngles.z + UnityEngine.Random.Range(-spread, spread))))
                j = UnityEngine.Random.Range(arrayLocation - 1, arrayLocation + 2);
    }

    public virtual void DustSpawn(int dustCount)
    {
        // Spawns dustCount + 1 copies of tempArray[0], which is 51 for preDestruction's call. The
        // angle range narrows on each pass, from -49 to 48 degrees on the first spawn down to -1
        // on the last.
        while (dustCount >= 0)
        {
            dustCount--;
            Instantiate(tempArray[0],
                        transform.position,
                        Quaternion.Euler(0,
                                         0,
                                         direction.rotation.eulerAngles.z + UnityEngine.Random.Range(-dustCount, dustCount)));//spread the dust trail widely (opposite of particles)
        }

    }
}
