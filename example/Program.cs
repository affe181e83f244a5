using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for one script: loads its scene, calls Start once and Update every frame,
/// and turns each typed word into a click on the button that the scene joins to it.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        MonoBehaviour script;
        Func<string> screen;
        var clicks = new Dictionary<string, (Button button, Action onClick)>();

        if (args.FirstOrDefault() == "v1")
        {
            var game = Scene.Simple();
            script = game;
            screen = () => $"Opponent: {game.opponent_text.text}\nPlayer: {game.player_text.text}";
            clicks["hit"] = (new Button(), game.PlayerHit);
        }
        else
        {
            var game = Scene.Round();
            script = game;
            screen = () => $"Opponent {game.op_text.text}: {Slots(game.cardHands[0])}\n" +
                $"Player {game.pl_text.text}: {Slots(game.cardHands[1])}\n" +
                $"Cards left: {game.rem_cards.text}   {game.w_l.text}";
            clicks["hit"] = (game.btn_hit, game.PlayerHit);
            clicks["stand"] = (game.btn_stand, game.PlayerStand);
            clicks["next"] = (game.btn_next, game.NextGame);
        }

        Run(() => Scene.Send(script, "Start"));
        while (true)
        {
            Run(() => Scene.Send(script, "Update"));
            Console.WriteLine(screen());
            Console.Write($"Buttons: {string.Join(" ", clicks.Where(click => click.Value.button.interactable).Select(click => click.Key))}\n> ");

            string word = Console.ReadLine()?.Trim();
            if (word == null || word == "quit")
            {
                return;
            }
            if (!clicks.TryGetValue(word, out var click))
            {
                Console.WriteLine($"Unknown word: {word}");
            }
            else if (!click.button.interactable)
            {
                Console.WriteLine($"The {word} button can't be pressed now.");
            }
            else
            {
                Run(click.onClick);
            }
        }
    }

    static string Slots(uiCardHand hand) => string.Join(" ", hand.uiCard.Select(image => image.sprite?.name ?? "-"));

    /// <summary>Logs an exception thrown by a script and goes on, as the engine does.</summary>
    static void Run(Action action)
    {
        try
        {
            action();
        }
        catch (Exception exception)
        {
            Debug.Log(exception);
        }
    }
}
