/*
 * Models team members and their nodes, including each node's locked, real and claimed amounts and
 * mint time. It also holds a user's team commission totals in both token and dollar terms.
 */
using System;
using System.Collections.Generic;

namespace JalveRix.Models
{
    #region PDripTeamInfo

    public class PDripTeamInfo
    {
        public List<PDripTeamMember> Members { get; set; }

        public string ErrorMessage { get; set; }
    }

    public class PDripTeamMember
    {
        public List<MemberNode> Nodes { get; set; }

        public string Address { get; set; }
    }

    public class MemberNode
    {
        public string Address { get; set; }

        public string Id { get; set; }

        public decimal Locked { get; set; }

        public decimal Real { get; set; }

        public decimal Claimed { get; set; }

        public long MintDate { get; set; }

        /// <summary>
        /// Reads MintDate as Unix seconds, converts it to UTC and formats the date with the current
        /// culture's short pattern; for example, 86400 gives 1/2/1970 under en-US.
        /// </summary>
        public string MintDateString { get { return DateTimeOffset.FromUnixTimeSeconds(MintDate).UtcDateTime.ToShortDateString(); } }
    }

    public class PDripTeam
    {
        public List<string> TeamMembers { get; set; }

        public decimal TotalCommission { get; set; }

        public decimal AvailableCommission { get; set; }

        public decimal ClaimedCommission { get; set; }

        public decimal DollarTotalCommission { get; set; }

        public decimal DollarAvailableCommission { get; set; }

        public decimal DollarClaimedCommission { get; set; }
    }

    #endregion
}
