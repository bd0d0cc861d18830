/*
 * Callback given an invitation and whether it should be auto-accepted.
 */
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    public delegate void InvitationReceivedDelegate(Invitation invitation,bool shouldAutoAccept);
}
