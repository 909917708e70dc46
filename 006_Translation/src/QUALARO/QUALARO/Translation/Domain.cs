/*
 * Names the translation domains; Empty stands for no domain.
 */
namespace QUALARO.Globals.Translation
{
    public enum Domain
    {
        Empty = 0,
        QualaroDms = 1,
    };
}
