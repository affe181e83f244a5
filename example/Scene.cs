using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part of loading a scene: builds each script's objects in code and puts them
/// into its public fields.
/// </summary>
public static class Scene
{
    static readonly string[] rankNames = "A 2 3 4 5 6 7 8 9 10 J Q K".Split(' ');
    static readonly string[] suitNames = { "C", "D", "H", "S" };

    public static gameControllerv2 Round()
    {
        var game = new gameControllerv2
        {
            op_text = new Text(), pl_text = new Text(), rem_cards = new Text(), w_l = new Text(),
            btn_hit = new Button(), btn_stand = new Button(), btn_next = new Button { interactable = false },
            card = new Sprite { name = "back" },
            house = new List<cardclass>(),
            // Hand 0 is the opponent's, hand 1 the player's.
            cardHands = new List<uiCardHand> { Hand(), Hand() },
        };
        // HitCard reads rank r at index r - 1; its faces are blank placeholders named after the card.
        for (int rank = 1; rank <= 13; rank++)
        {
            var entry = new cardclass { card = rank };
            for (int copy = 0; copy < 4; copy++)
            {
                entry.uicard[copy] = new Sprite { name = rankNames[rank - 1] + suitNames[copy] };
            }
            game.house.Add(entry);
        }
        return game;
    }

    public static gameController Simple() =>
        new gameController { opponent_text = new Text(), player_text = new Text() };

    static uiCardHand Hand()
    {
        var hand = new uiCardHand();
        for (int slot = 0; slot < hand.uiCard.Length; slot++)
        {
            hand.uiCard[slot] = new Image();
        }
        return hand;
    }

    /// <summary>Calls a message method such as Start or Update by name, as the engine does.</summary>
    public static void Send(MonoBehaviour script, string message) =>
        script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
}
