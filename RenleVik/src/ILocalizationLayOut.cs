/*
 * Contract for objects that run one parameterless layout step for localization.
 */
namespace RenleVik
{
    public interface ILocalizationLayOut
    {
        void LocalizationLayOut();
    }
}
