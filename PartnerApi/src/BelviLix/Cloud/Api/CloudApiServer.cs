/*
 * Names three server environments, numbered from 1.
 */
namespace BelviLix.Cloud.Api
{
    public enum CloudApiServer
    {
        Production = 1,
        Development = 2,
        QualityAssurance = 3
    }
}
