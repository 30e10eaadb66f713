/*
 * Looks players up by name, player ID or connection ID; each lookup is a linear List.Find that
 * returns the first match, or default(Player) when nothing matches.
 */
using System.Collections.Generic;

namespace LFS_RulesController
{
    public class PlayerList:List<Player>
    {
        public Player getPlayerByName(string playername)
        {
            return this.Find(delegate(Player p) { return p.Name == playername; });
        }

        public Player getPlayerByID(byte playerID)
        {
            return this.Find(delegate(Player p) { return p.playerID == playerID; });
        }

        public Player getPlayerByConnectionID(byte connectionID)
        {
            return this.Find(delegate(Player p) { return p.ConnectionID == connectionID; });
        }
    }
}
