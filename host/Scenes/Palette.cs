/*
 * Creates a ColorAttribute and fills its colour arrays: fixed skin and UI colours, plus three
 * 12-entry kit arrays whose hues step one twelfth round the colour wheel per team; the squad
 * selection and tournament schedule scenes call it.
 */
using UnityEngine;

/// <summary>ColorAttribute's Inspector values: 5 skin tones, 12 team kits (team order), 4 UI colours.</summary>
public static class Palette
{
    public static ColorAttribute Make()
    {
        ColorAttribute c = Build.Add<ColorAttribute>("ColorAttribute");
        c.skinColor = new[] { new Color(1f, 0.87f, 0.77f), new Color(0.94f, 0.76f, 0.62f), new Color(0.82f, 0.6f, 0.42f), new Color(0.6f, 0.42f, 0.28f), new Color(0.4f, 0.26f, 0.17f) };
        c.shirtColor = new Color[12];
        c.PantColor = new Color[12];
        c.handColor = new Color[12];
        for (int i = 0; i < 12; i++)
        {
            // Team 0 has hue 0, so its shirt is (0.9, 0.27, 0.27), its pants (0.95, 0.665, 0.665)
            // and its hands (0.6, 0.3, 0.3); shirts are the most saturated, hands the darkest.
            c.shirtColor[i] = Color.HSVToRGB(i / 12f, 0.7f, 0.9f);
            c.PantColor[i] = Color.HSVToRGB(i / 12f, 0.3f, 0.95f);
            c.handColor[i] = Color.HSVToRGB(i / 12f, 0.5f, 0.6f);
        }
        c.uIColor = new[] { Color.blue, Color.red, Color.green, Color.yellow };
        return c;
    }
}
