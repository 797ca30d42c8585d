using System.Collections;

using System.Collections.Generic;

using UnityEngine;



/// <summary>
/// Spins slowly and spawns stars at random anchors.
/// </summary>
public class StarEffect : MonoBehaviour

{

    public GameObject[] Positions;

    public GameObject StartPrefab;



    // Start is called before the first frame update

    IEnumerator Start()

    {



        // 1800 spawns at 0.1 seconds apart run for about three minutes, then stop.
        for (int i = 0; i < 1800; i++)

        {

            // Positions must hold at least one entry, or the indexing fails.
            int CurrentPos = Random.Range(0, Positions.Length);



            yield return new WaitForSeconds(0.1f);

            Instantiate(StartPrefab, Positions[CurrentPos].transform.position, Quaternion.identity);

        }

    }



    // Update is called once per frame

    void Update()

    {

        transform.Rotate(new Vector3(0, 0, Time.deltaTime * 30));

    }

}
