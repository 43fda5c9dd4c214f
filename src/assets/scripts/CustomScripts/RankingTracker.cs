/*
 * Keeps a live race position, in the shared RaceRanking, for the horse scored in horses[0].
 * Waypoint triggers raise per-horse scores, and every half second fun sorts the scores and stores
 * that horse's place in Ranking.ranking.
 */
using UnityEngine;

public class RankingTracker : MonoBehaviour {
    public RaceRanking Ranking;
    private int temp;
    private int tempr;
	/// <summary>
	/// Scores start at zero with head starts subtracted, so horses[7] begins at -3; horses needs at
	/// least eight entries.
	/// </summary>
	void Start () {
        for (int i = 0; i < Ranking.horses.Length;i++)
        {
            Ranking.horses[i]=0;
        }
        Ranking.horses[7] -= 3;
        Ranking.horses[6]-=3;
        Ranking.horses[5]-=2;
        Ranking.horses[4]--;
        Ranking.horses[3]--;
        Ranking.horses[0]-=2;
	    InvokeRepeating("fun",1f,0.5f);
    }
    /// <summary>
    /// Sorts a copy of the scores from high to low and carries the myrank labels along; the slot
    /// holding label 1 is horse 0's place. Example: scores 5, 7, 3 sort to 7, 5, 3 with labels 2,
    /// 1, 3, giving ranking 2.
    /// </summary>
    void fun()
    {
        for (int i =0; i <Ranking.myrank.Length;i++)
        {
            Ranking.myrank[i]=i+1;
        }
        for (int i = 0; i < Ranking.horses.Length; i++)
            Ranking.temphorses[i] = Ranking.horses[i];

        for (int i =0;i<Ranking.horses.Length;i++)
	    {
            for (int j = i; j < Ranking.horses.Length;j++)
            {
                if (Ranking.temphorses[i]<Ranking.temphorses[j])
                {
                    temp = Ranking.temphorses[i];
                    Ranking.temphorses[i] = Ranking.temphorses[j];
                    Ranking.temphorses[j] = temp;
                    tempr = Ranking.myrank[i];
                    Ranking.myrank[i] = Ranking.myrank[j];
                    Ranking.myrank[j] = tempr;
                }
            }

	    }

        for (int i = 0; i < Ranking.horses.Length; i++)
        {
            if (Ranking.myrank[i]==1)
            {
                Ranking.ranking = i + 1;
            }
        }
    }
    /// <summary>
    /// Tags wp1 to wp7 score horses 1 to 7, and wp8 scores horse 0.
    /// </summary>
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "wp1")
        {
                Ranking.horses[1]++;
        }
        if (col.gameObject.tag == "wp2")
        {
            Ranking.horses[2]++;
        }
        if (col.gameObject.tag == "wp3")
        {
            Ranking.horses[3]++;
        }
        if (col.gameObject.tag == "wp4")
        {
            Ranking.horses[4]++;
        }
        if (col.gameObject.tag == "wp5")
        {
            Ranking.horses[5]++;
        }
        if (col.gameObject.tag == "wp6")
        {
            Ranking.horses[6]++;
        }
        if (col.gameObject.tag == "wp7")
        {
            Ranking.horses[7]++;
        }
        if (col.gameObject.tag == "wp8")
        {
            Ranking.horses[0]++;
        }
    }
    
}
