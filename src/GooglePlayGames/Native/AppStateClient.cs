/*
 * Declares loading and updating byte data in numbered slots, each reporting through a listener.
 */
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.Native
{
    internal interface AppStateClient
    {
        void LoadState(int slot, OnStateLoadedListener listener);
        void UpdateState(int slot, byte[] data, OnStateLoadedListener listener);
    }
}
