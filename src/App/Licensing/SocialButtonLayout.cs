/*
 * Shows only the enabled social buttons and stacks them into consecutive fixed positions, so no
 * gaps appear between the visible ones.
 */
using System.Windows;
using System.Windows.Controls;

namespace App.Licensing;

internal static class SocialButtonLayout
{
    /// <summary>
    /// Six slot positions share the same left offset and are spaced 29 units apart vertically.
    /// </summary>
    private static readonly Thickness[] slotMargins = new Thickness[6]
    {
        new Thickness(390.0, 380.0, 0.0, 0.0),
        new Thickness(390.0, 409.0, 0.0, 0.0),
        new Thickness(390.0, 438.0, 0.0, 0.0),
        new Thickness(390.0, 467.0, 0.0, 0.0),
        new Thickness(390.0, 496.0, 0.0, 0.0),
        new Thickness(390.0, 525.0, 0.0, 0.0)
    };

    /// <summary>
    /// Aplica os botões habilitados em sequência visual sem orfãos.
    /// Botões inativos ou sem posição livre ficam Hidden.
    /// </summary>
    public static void ApplySocialVisibility(SocialLinks links, params Button[] buttons)
    {
        if (links == null || buttons == null)
        {
            return;
        }
        int[] flags = GetActiveFlags(links);
        int slot = 0;
        // Buttons must be passed in flag order: YouTube, Facebook, WhatsApp, Instagram, Discord,
        // TikTok. Buttons beyond the sixth are left untouched. Example: if only Facebook and
        // Discord are active, Facebook takes slot 0 and Discord takes slot 1.
        for (int i = 0; i < buttons.Length && i < flags.Length; i++)
        {
            // Only an Active value of exactly 1 counts, and any other value hides the button.
            if (flags[i] == 1 && slot < slotMargins.Length)
            {
                buttons[i].Visibility = Visibility.Visible;
                buttons[i].Margin = slotMargins[slot];
                slot++;
            }
            else
            {
                buttons[i].Visibility = Visibility.Hidden;
            }
        }
    }

    private static int[] GetActiveFlags(SocialLinks links)
    {
        return new int[6]
        {
            ((links.Youtube != null) ? links.Youtube.Active : 0),
            ((links.Facebook != null) ? links.Facebook.Active : 0),
            ((links.Whatsapp != null) ? links.Whatsapp.Active : 0),
            ((links.Instagram != null) ? links.Instagram.Active : 0),
            ((links.Discord != null) ? links.Discord.Active : 0),
            ((links.Tiktok != null) ? links.Tiktok.Active : 0)
        };
    }
}
