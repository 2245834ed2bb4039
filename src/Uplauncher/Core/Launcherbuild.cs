/*
 * Names the two build kinds the launcher tells apart: Packed and Unpacked.
 */
namespace ObroNo.Uplauncher.Core
{
    public enum Launcherbuild
    {
        Packed,
        Unpacked
    }
}
