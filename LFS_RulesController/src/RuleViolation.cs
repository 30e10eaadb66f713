/*
 * Plain record tying a violated rule to the player, race time and lap.
 */
using System;

using LFS_RulesController.Rules;

namespace LFS_RulesController
{
    public class RuleViolation
    {
        public Rule ViolatedRule;
        public Player Player;
        public TimeSpan RaceTime; //time from race start
        public int Lap;
    }
}
