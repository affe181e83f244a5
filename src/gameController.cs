/*
 * Keeps two running totals built from random draws of 1 to 12, where a value cannot be drawn again
 * while it is in the taken list. Start deals one draw to each side, then keeps drawing for the
 * opponent until its total is at least 17. PlayerHit adds one draw to the player, and Update shows
 * both totals every frame.
 */
using System.Collections.Generic; 
using UnityEngine; 
using UnityEngine.UI;

public class gameController : MonoBehaviour
{
    public List<int> takenCards = new List<int>();

    public int opponent;
    public int player;

    public Text opponent_text;
    public Text player_text;
    // Start is called before the first frame update

    void Start()
    {
       opponent = HitCard();
       player = HitCard();

       while(opponent < 17)
       {
            opponent += HitCard();
       }
    }



    void Update()
    {
        player_text.text = player.ToString();
        opponent_text.text = opponent.ToString();

        // Twelve entries means every value from 1 to 12 has been taken, so emptying the list makes
        // all of them drawable again.
        if(takenCards.Count >= 12)
        {
             takenCards = new List<int>();
        }
    }

    public void PlayerHit()
    {
        player += HitCard();
    }

    private int HitCard()
    {
        int hit = 0;
        int cardValue = 0;

        while(cardValue == 0)
        {
            hit = Random.Range(1, 13);
            bool duplicate = false;
            
            foreach(int score in takenCards)
            {    
                if(score == hit)
                {
                    duplicate = true; 
                }
            }

            if(!duplicate)
            {
                cardValue = hit;
            }
        }

        takenCards.Add(cardValue);
        return cardValue;
    }
}
