/*
 * Runs rounds of a blackjack-style game on a deck kept as four copies of each of 13 ranks. HitCard
 * is the one draw path: it picks a rank that has copies left, turns it into points, shows its
 * sprite in that side's hand and counts it, and resets the deck after 52 cards. ResetGame clears
 * both hands and deals, PlayerHit adds player cards until PlayerStand scores the round, and
 * NextGame starts the next round.
 */
using System.Collections.Generic; 
using UnityEngine; 
using UnityEngine.UI;

/// <summary>
/// One rank: value counts how many of its four copies have been drawn since the last deck reset,
/// and that count picks which sprite is shown.
/// </summary>
[System.Serializable]
public class cardclass
{
    public int card;
    public int value;
    public Sprite[] uicard = new Sprite[4];
}



/// <summary>
/// Image slots for one hand, filled left to right by HitCard.
/// </summary>
[System.Serializable]
public class uiCardHand{
    public Image[] uiCard = new Image[5];
}

public class gameControllerv2 : MonoBehaviour
{
    /// <summary>
    /// Cards drawn since the last deck reset; UpdateUI shows 52 minus this as the cards left.
    /// </summary>
    public int hitCount;

    public int opponent;
    public int player;
    /// <summary>
    /// True while that hand holds an ace still counted as 11, so 10 can be taken off once.
    /// </summary>
    public bool opponentAce;
    public bool playerAce;

    /// <summary>
    /// Index of the next free image slot in each hand, zeroed each round.
    /// </summary>
    public int opponentCardCount;
    public int playerCardCount;

    public int wins = 0;
    public int looses = 0;

    bool revealOpponent = true;

    public Text op_text;
    public Text pl_text;
    public Text rem_cards;
    public Text w_l;



    public Button btn_hit;
    public Button btn_stand;
    public Button btn_next;



    public Sprite card;
    /// <summary>
    /// Indexed by rank minus one, so it needs at least 13 entries.
    /// </summary>
    public List<cardclass> house;
    /// <summary>
    /// Element 0 is the opponent's hand and element 1 the player's.
    /// </summary>
    public List<uiCardHand> cardHands;

    /// <summary>
    /// Set by PlayerStand, so PlayerHit draws nothing until the next reset.
    /// </summary>
    private bool roundDone = false;

    void Start()
    {
        ResetGame();

        UpdateUI();
    }

    void Update()
    {
        
    }

    void UpdateUI()
    {
        op_text.text = opponent.ToString();
        pl_text.text = player.ToString();
        rem_cards.text = (52 - hitCount).ToString();
        w_l.text = "W: "+wins.ToString() + "/L: " + looses.ToString();

    }

    public void NextGame()
    {
        ResetGame();

        btn_hit.interactable = true;
        btn_stand.interactable = true;
        btn_next.interactable = false;
    }

    /// <summary>
    /// Slots are set to the default card sprite before the deal so the new cards' sprites are not
    /// overwritten. The deck is not reset here, so draws go on from the cards left.
    /// </summary>
    public void ResetGame()
    {
        player = 0;
        opponent = 0;
        playerAce = false;
        opponentAce = false;
        revealOpponent = true;

        foreach(uiCardHand hand in cardHands)
        {
            foreach(Image img in hand.uiCard)
            {
                try{
                    img.sprite = card;
                }catch{
                    Debug.LogWarning("Cannot reset empty card!!");
                }
                
            }
        }

        playerCardCount = opponentCardCount = 0;
        roundDone = false;

        PlayerHit();
        OpponentHit();

        UpdateUI();
    }

    private int HitCard(bool isOpponent = false)
    {

        if(hitCount >= 52)
        {
            ResetDeck();
        }

        int hit = 0;
        int cardValue = 0;

        // Random.Range with int bounds excludes the maximum, so this yields ranks 1 to 13,
        // redrawing until a rank has fewer than four copies out.
        while(cardValue == 0)
        {
            hit = Random.Range(1, 14);
            
            if(house[hit-1].value < 4)
            {
                cardValue = hit;
                house[hit-1].value++;
            }
        }

        // Ranks 10 to 13 all count 10; rank 12, for example, returns 10.
        if(cardValue > 9)
        {
            cardValue = 10;
        }

        if(cardValue == 1)
        { 
            // An ace counts 11 at first, or 1 while the hand holds an ace that still counts 11. The
            // flag allows one later drop of 10 if the total goes over 21.
            cardValue = (isOpponent ? opponentAce : playerAce) ? 1 : 11;
            if(!isOpponent)
            {
                playerAce = true;
            }else{
                opponentAce = true;
            }
        }


        hitCount++;

        Debug.Log("HIT- ID: "+hit+"  | VAL: "+cardValue+"  | OPPONENT: "+isOpponent.ToString());
        if(isOpponent)
        {
            try{
                // The copy count after this draw, from 1 to 4, picks the sprite, so each copy of a
                // rank shows a different one of its four sprites.
                cardHands[0].uiCard[opponentCardCount].sprite = house[hit-1].uicard[house[hit-1].value-1];
            }catch{
                // A card past the hand's last slot still counts, but is not shown.
                if(opponentCardCount < cardHands[0].uiCard.Length)
                {
                    cardHands[0].uiCard[opponentCardCount].sprite = card;
                }
                 Debug.LogWarning(house[hit-1].value);
            }
    
            opponentCardCount++;
        }else{
            try{
                cardHands[1].uiCard[playerCardCount].sprite = house[hit-1].uicard[house[hit-1].value-1];
            }catch{
                if(playerCardCount < cardHands[1].uiCard.Length)
                {
                    cardHands[1].uiCard[playerCardCount].sprite = card;
                }
                 Debug.LogWarning(house[hit-1].value);
            }
            playerCardCount++;
        }

        

        return cardValue;
    }

    private void ResetDeck()
    {
        foreach(cardclass cc in house)
        {
            cc.value = 0;
        }
        hitCount = 0;
        Debug.LogWarning("Reset the carddeck!");
    }

    public void PlayerHit()
    {
        if(!roundDone)
        {
            player += HitCard();

            // For example, 15 plus an ace gives 26, which drops to 16. The flag is cleared once the
            // ace has been reduced, so an ace drawn earlier can still drop on a later draw.
            if(playerAce && player > 21)
            {
                player -= 10;
                playerAce = false;
            }
        }

        UpdateUI();   
    }

    /// <summary>
    /// Draws until the total is 16 or more, so the opponent can end anywhere from 16 to over 21.
    /// </summary>
    public void OpponentHit()
    {
        while(opponent < 16)
        {
            opponent += HitCard(true);

            // An ace is reduced as soon as the total passes 21, so the opponent draws on from there.
            if(opponentAce && opponent > 21)
            {
                opponent -= 10;
                opponentAce = false;
            }
        }
        UpdateUI();
    }

    /// <summary>
    /// The player wins at 21 or under by beating the opponent or when the opponent is over 21.
    /// Equal totals at 21 or under change neither count, and anything else is a loss; player 22
    /// against opponent 23 is a loss.
    /// </summary>
    public void PlayerStand()
    {
        if(opponentAce && opponent > 21)
        {
            opponent -= 10;
        }
         
        if(playerAce && player > 21)
        {
            player -= 10;
        }

        playerAce = false;
        opponentAce = false;


        if((player > opponent && player <= 21) || (opponent > 21 && player <= 21))
        {
            wins++;
        }else if(player == opponent && player <= 21 && opponent <= 21)
        {
            Debug.Log("Draw!");
        }else{
            looses++;
        }

        // Only the next button stays usable until NextGame turns hit and stand back on.
        roundDone = true;

        btn_next.interactable = true;
        btn_hit.interactable = false;
        btn_stand.interactable = false;
        UpdateUI();
    }
}
