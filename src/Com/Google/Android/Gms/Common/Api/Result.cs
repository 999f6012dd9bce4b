/*
 * Declares the contract for an API result that exposes its Status.
 */
using Com.Google.Android.Gms.Common.Api;
using System.Runtime.CompilerServices;
namespace Com.Google.Android.Gms.Common.Api
{
    public interface Result
    {
        Status getStatus();
    }
}
