/*
 * Declares a callback that receives a finished result whose type implements Result.
 */
using Com.Google.Android.Gms.Common.Api;
using System.Runtime.CompilerServices;
namespace Com.Google.Android.Gms.Common.Api
{
    public interface ResultCallback<R> where R: Result
    {
        void onResult(R arg_Result_1);
    }
}
