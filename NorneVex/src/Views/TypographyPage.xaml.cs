/*
 * Code-behind for a BasePage-derived page whose button cycles a card named BasicCard through three
 * fixed sets of emoji, title and subtitle. Each click reads the card's current emoji to pick the
 * next set, so the emoji itself is the only state the cycle keeps.
 */
using NorneVex.Controls;
using Microsoft.UI.Xaml;

namespace NorneVex.Views;

public sealed partial class TypographyPage : BasePage {
    public TypographyPage() {
        InitializeComponent();
    }

    /// <summary>
    /// Steps robot to dog to angry and back to robot, one step per click because the branches are
    /// chained with else; an emoji outside these three leaves the card unchanged.
    /// </summary>
    private void Button_Click(object sender, RoutedEventArgs e) {
        if (
            BasicCard.IconEmoji == "🤖"
        ) {
            BasicCard.IconEmoji = "🐶";
            BasicCard.Title = "This is a green dog";
            BasicCard.Subtitle = "I thought he traded it. Like, he could have sold it, but he did trade it.";
        }
        else if ( BasicCard.IconEmoji=="🐶")
        {
            BasicCard.IconEmoji = "😠";
            BasicCard.Title = "He's angry";
            BasicCard.Subtitle = "Shut up. Just shut up, bra. I think I'm acting chill, I'm just like nervous and shit man. Cause like, I'm up here, she's up there, I'm like, \"Whaaaat?\" But in my head. On the outside I'm just acting all calm and shit. Because I don't want that to be the whole story of my first trip to Arby's.";
        }
        else if ( BasicCard.IconEmoji=="😠")
        {
            // Setting the robot emoji closes the loop, so the next click matches the first branch
            // again.
            BasicCard.IconEmoji = "🤖";
            BasicCard.Title = "American Football League Robot 2000";
            BasicCard.Subtitle = "American Football League Robot 2000s PUBLIC. Play now! Encounter 12 interstellar stars in the game series you always wanted, because a s...";
        }
    }
}
