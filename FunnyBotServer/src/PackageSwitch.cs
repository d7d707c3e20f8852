/*
 * Runs on each client's receive thread and routes a received package by its runtime type to a
 * handler that finds the sender's User through Program.gm. Package types not listed here are
 * ignored.
 */
using FunnyBotShared;
using FunnyBotShared.Packages;

namespace FunnyBotServer
{
    static class PackageSwitch
    {
        public static void HandlePackage(Client client, BasePackage package)
        {
            if (package is FunnyBotShared.Packages.Answer)
            {
                Answer(client, package as FunnyBotShared.Packages.Answer);
                return;
            }
            if (package is NameInfo)
            {
                NameInfo(client, package as NameInfo);
                return;
            }
            if (package is Vote)
            {
                Vote(client, package as Vote);
                return;
            }

        }

        static void Answer(Client client, FunnyBotShared.Packages.Answer package)
        {
            // The user is missing once it has left the game; its package is then dropped.
            User user = Program.gm.UserFromID(client.ID);
            if (user == null) return;

            package.Data.UserID = user.ID;
            // The answer is stored under the sending connection's ID, which the line above writes
            // over any ID the package carried.
            user.AddAnswer(package.Data);
        }


        static void NameInfo(Client client, NameInfo package)
        {
            User user = Program.gm.UserFromID(client.ID);
            if (user == null) return;
            user.SetName(package.Name);
        }

        static void Vote(Client client, Vote package)
        {
            User user = Program.gm.UserFromID(client.ID);
            if (user == null) return;
            
            // A vote for an ID with no user is dropped.
            User theUserVotedFor = Program.gm.UserFromID(package.VotedUserID);
            if (theUserVotedFor != null)
            { 
                user.VoteFor(theUserVotedFor);
            }
        }
    }
}
