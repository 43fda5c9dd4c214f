using UnityEngine;

public class checkpoint : MonoBehaviour {
    public GameObject StartGate;
    public Checkpoint1Trigger cp1_obj;
    public Checkpoint2Trigger cp2_obj;
    public Checkpoint3Trigger cp3_obj;
    public Checkpoint4Trigger cp4_obj;
    public RaceRanking Ranking;

    bool[] checkpoints=new bool[6];
	void Awake () {
        for (int i = 0; i < checkpoints.Length; i++)
        {
            checkpoints[i] = false;
        }
        for (int i = 0; i < 8; i++)
        {
            Ranking.lapcount[i] = 0;
        }
        
        StartGate.SetActive(false);
        Invoke("fun", 10);
	}

    void fun()
    {
        if (!StartGate.activeInHierarchy)
        {
            StartGate.SetActive(true);
        }
    }
	// Update is called once per frame
	void Update () {
        if (cp1_obj.flag11 && cp2_obj.flag21 && cp3_obj.flag31 && cp4_obj.flag41)
        {
            Ranking.lapcount[0]++;
            cp1_obj.flag11 = false;
            cp2_obj.flag21 = false;
            cp3_obj.flag31 = false;
            cp4_obj.flag41 = false;
        }
        if (cp1_obj.flag12 && cp2_obj.flag22 && cp3_obj.flag32 && cp4_obj.flag42)
        {
            Ranking.lapcount[1]++;
            cp1_obj.flag12 = false;
            cp2_obj.flag22 = false;
            cp3_obj.flag32 = false;
            cp4_obj.flag42 = false;
        }
        if (cp1_obj.flag13 && cp2_obj.flag23 && cp3_obj.flag33 && cp4_obj.flag43)
        {
            Ranking.lapcount[2]++;
            cp1_obj.flag13 = false;
            cp2_obj.flag23 = false;
            cp3_obj.flag33 = false;
            cp4_obj.flag43 = false;
        }
        if (cp1_obj.flag14 && cp2_obj.flag24 && cp3_obj.flag34 && cp4_obj.flag44)
        {
            Ranking.lapcount[3]++;
            cp1_obj.flag14 = false;
            cp2_obj.flag24 = false;
            cp3_obj.flag34 = false;
            cp4_obj.flag44 = false;
        }
        if (cp1_obj.flag15 && cp2_obj.flag25 && cp3_obj.flag35 && cp4_obj.flag45)
        {
            Ranking.lapcount[4]++;
            cp1_obj.flag15 = false;
            cp2_obj.flag25 = false;
            cp3_obj.flag35 = false;
            cp4_obj.flag45 = false;
        }
        if (cp1_obj.flag16 && cp2_obj.flag26 && cp3_obj.flag36 && cp4_obj.flag46)
        {
            Ranking.lapcount[5]++;
            cp1_obj.flag16 = false;
            cp2_obj.flag26 = false;
            cp3_obj.flag36 = false;
            cp4_obj.flag46 = false;
        }
        if (cp1_obj.flag17 && cp2_obj.flag27 && cp3_obj.flag37 && cp4_obj.flag47)
        {
            Ranking.lapcount[6]++;
            cp1_obj.flag17 = false;
            cp2_obj.flag27 = false;
            cp3_obj.flag37 = false;
            cp4_obj.flag47 = false;
        }
        if (cp1_obj.flag18 && cp2_obj.flag28 && cp3_obj.flag38 && cp4_obj.flag48)
        {
            Ranking.lapcount[7]++;
            cp1_obj.flag18 = false;
            cp2_obj.flag28 = false;
            cp3_obj.flag38 = false;
            cp4_obj.flag48 = false;
        }
	}

    
}
