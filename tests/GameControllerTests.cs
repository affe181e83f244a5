/*
 * Tests two card-game controllers by building each scene with Scene, calling Start through
 * Scene.Send, then driving the public hit, stand and next methods and checking totals, slot
 * sprites, label texts and button states. The gameControllerv2 tests control which cards come next
 * by rewriting each rank's dealt count and hitCount through Leave before a draw. The
 * gameController tests check only relations between the totals and the list of taken values, since
 * its draws are not fixed.
 */
using System.Linq;
using Xunit;

public class GameControllerv2Tests
{
    /// <summary>
    /// Leaves only the given ranks undealt, so that the next card is one of them.
    /// </summary>
    static void Leave(gameControllerv2 game, params int[] ranks)
    {
        // Scene.Round adds ranks 1 to 13 in order, so house index + 1 is the rank; value 4 marks a
        // rank as fully dealt and 0 as untouched.
        for (int index = 0; index < 13; index++)
        {
            game.house[index].value = ranks.Contains(index + 1) ? 0 : 4;
        }
        // Keeps hitCount consistent with the copies left: Leave(game, 8) gives 52 - 4 = 48 dealt,
        // four undealt.
        game.hitCount = 52 - 4 * ranks.Length;
    }

    /// <summary>
    /// Starts a round dealt from the eights alone: the player 8, the opponent 16 after two cards.
    /// </summary>
    static gameControllerv2 Started()
    {
        var game = Scene.Round();
        // Three of the four eights go out at Start, one to the player and two to the opponent.
        Leave(game, 8);
        Scene.Send(game, "Start");
        return game;
    }

    static string Slot(gameControllerv2 game, int hand, int slot) => game.cardHands[hand].uiCard[slot].sprite.name;

    [Fact]
    public void StartDealsThePlayerOneCardAndTheOpponentToSixteen()
    {
        var game = Started();

        Assert.Equal((1, 8), (game.playerCardCount, game.player));
        Assert.Equal((2, 16), (game.opponentCardCount, game.opponent));
        Assert.Equal(new[] { "8C", "back", "8D", "8H", "back" },
            new[] { Slot(game, 1, 0), Slot(game, 1, 1), Slot(game, 0, 0), Slot(game, 0, 1), Slot(game, 0, 2) });
        // "1" is the last eight still undealt.
        Assert.Equal(new[] { "8", "16", "1", "W: 0/L: 0" },
            new[] { game.pl_text.text, game.op_text.text, game.rem_cards.text, game.w_l.text });

        // Four fives pass through 15, where the opponent must still draw.
        (game.opponent, game.opponentCardCount) = (0, 0);
        Leave(game, 5);
        game.OpponentHit();
        Assert.Equal(20, game.opponent);

        // A soft 15 passes 21, drops the ace and draws on, and the sixth card counts with no slot.
        (game.opponent, game.opponentAce) = (15, true);
        Leave(game, 8);
        game.OpponentHit();
        Assert.Equal((21, 6), (game.opponent, game.opponentCardCount));
    }

    [Fact]
    public void HitShowsTheCardAndAnAceDropsByTenOverTwentyOne()
    {
        var game = Started();

        // The player's 8 plus an ace counted as 11 gives 19.
        Leave(game, 1);
        game.PlayerHit();
        Assert.Equal(19, game.player);
        Assert.Equal("AC", Slot(game, 1, 1));

        // A second 11 would make 30, so ten comes off: 8 + 11 + 1 = 20.
        Leave(game, 1);
        game.PlayerHit();
        Assert.Equal(20, game.player);
        Assert.Equal("AC", Slot(game, 1, 2));
        Assert.Equal("20", game.pl_text.text);

        // The first ace still counts 11, so it drops when a later card passes 21.
        Leave(game, 5);
        game.PlayerHit();
        Assert.Equal(15, game.player);

        // 15 + 3 + 3 reaches exactly 21 on the sixth card, with no drop.
        Leave(game, 3);
        game.PlayerHit();
        game.PlayerHit();
        Assert.Equal((6, 21), (game.playerCardCount, game.player));

        game.PlayerStand();
        // After standing, a hit must change neither the dealt count nor the total.
        int dealt = game.hitCount;
        game.PlayerHit();
        Assert.Equal((dealt, 21), (game.hitCount, game.player));
    }

    /// <summary>
    /// Each row is the player total, the opponent total, the opponent's ace flag and the expected
    /// score; an opponent at 25 with opponentAce set still beats a player at 14.
    /// </summary>
    [Theory]
    [InlineData(20, 18, false, "W: 1/L: 0")]
    [InlineData(20, 22, false, "W: 1/L: 0")]
    [InlineData(18, 18, false, "W: 0/L: 0")]
    [InlineData(17, 19, false, "W: 0/L: 1")]
    [InlineData(22, 23, false, "W: 0/L: 1")]
    [InlineData(14, 25, true, "W: 0/L: 1")]
    public void StandScoresTheRoundAndOnlyNextStaysPressable(int player, int opponent, bool opponentAce, string score)
    {
        var game = Started();
        (game.player, game.opponent, game.opponentAce) = (player, opponent, opponentAce);

        game.PlayerStand();

        Assert.Equal(score, game.w_l.text);
        Assert.Equal((false, false, true), (game.btn_hit.interactable, game.btn_stand.interactable, game.btn_next.interactable));
    }

    [Fact]
    public void NextGameTurnsTheSlotsBackAndDealsANewRound()
    {
        var game = Started();
        // Two twos fill slots 1 and 2, which NextGame must show as "back" again.
        Leave(game, 2);
        game.PlayerHit();
        game.PlayerHit();
        game.PlayerStand();

        Leave(game, 8);
        game.NextGame();

        Assert.Equal((1, 8, 16), (game.playerCardCount, game.player, game.opponent));
        Assert.Equal("back", Slot(game, 1, 1));
        Assert.Equal("back", Slot(game, 1, 2));
        Assert.Equal((true, true, false), (game.btn_hit.interactable, game.btn_stand.interactable, game.btn_next.interactable));
    }

    [Fact]
    public void ResetLogsASlotWithNoImageAndGoesOn()
    {
        var game = Scene.Round();
        // The player's fifth slot has no Image, yet Start is still expected to deal 8 and 16.
        game.cardHands[1].uiCard[4] = null;
        Leave(game, 8);

        Scene.Send(game, "Start");

        Assert.Equal((8, 16), (game.player, game.opponent));
    }

    [Fact]
    public void ARankDealtFourTimesIsRedrawnAndTheDeckRefillsAfterFiftyTwo()
    {
        var game = Started();
        // Every rank is marked dealt except one seven, and hitCount 51 leaves that seven as the
        // only card.
        Leave(game);
        game.house[6].value = 3;
        game.hitCount = 51;

        game.PlayerHit();
        Assert.Equal((15, 4), (game.player, game.house[6].value));
        // The last seven gets the fourth suit name, and no cards remain.
        Assert.Equal("7S", Slot(game, 1, 1));
        Assert.Equal("0", game.rem_cards.text);

        // Passing 52 refills the deck: the one new card leaves hitCount at 1, the dealt counts
        // summing to 1, and 51 remaining.
        game.PlayerHit();
        Assert.Equal(1, game.hitCount);
        Assert.Equal(1, game.house.Sum(entry => entry.value));
        Assert.Equal("51", game.rem_cards.text);
    }
}

public class GameControllerTests
{
    static gameController Started()
    {
        var game = Scene.Simple();
        Scene.Send(game, "Start");
        return game;
    }

    [Fact]
    public void StartDealsDistinctValuesAndTheOpponentToSeventeen()
    {
        var game = Started();

        Assert.Equal(game.player, game.takenCards[1]);
        // The opponent stops at 17 or more and drew its last card at 16 or less, so it exceeds 16
        // by at most that card.
        Assert.InRange(game.opponent, 17, 16 + game.takenCards.Last());
        Assert.Equal(game.player + game.opponent, game.takenCards.Sum());
        Assert.Equal(game.takenCards.Count, game.takenCards.Distinct().Count());
    }

    [Fact]
    public void UpdateShowsBothTotalsAndEmptiesTheDealtValuesAtTwelve()
    {
        var game = Started();
        int taken = game.takenCards.Count;

        Scene.Send(game, "Update");
        Assert.Equal((game.player.ToString(), game.opponent.ToString()), (game.player_text.text, game.opponent_text.text));
        Assert.Equal(taken, game.takenCards.Count);

        // Twelve taken values make Update empty the list.
        game.takenCards = Enumerable.Range(1, 12).ToList();
        Scene.Send(game, "Update");
        Assert.Empty(game.takenCards);
    }

    [Fact]
    public void HitDealsTheOneValueNotYetTaken()
    {
        var game = Started();
        int before = game.player;
        // With every value 1 to 12 taken but 7, the hit can only deal 7.
        game.takenCards = Enumerable.Range(1, 12).Where(value => value != 7).ToList();

        game.PlayerHit();

        Assert.Equal(before + 7, game.player);
        Assert.Equal(12, game.takenCards.Count);
    }
}
