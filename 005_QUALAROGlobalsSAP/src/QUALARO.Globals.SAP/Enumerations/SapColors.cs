/*
 * Maps colour names to fixed integers, which casting a member to int yields.
 */
namespace QUALARO.Globals.SAP.Enumerations;

public enum SapColors
{
    Default = 268435455,
    Red = 255,
    Yellow = 65535,
    Green = 65280,
    LightBlue = 16776960,
    Orange = 33023,
}
