/*
 * Covers the network configuration, network custom properties and joinable network queries on a
 * single network made by NewNetwork. Each case edits the object read from
 * XIM.NetworkConfiguration, writes it back, and calls Frame to collect the resulting changes.
 * Queryable builds a configuration that a query can match, and Query starts a query and returns
 * the list from its single completion change. Together the cases show that only networks allowing
 * Queried joins are listed, that each filter can drop the network, and that a query left running
 * reports later configuration edits as new, modified or removed entries.
 */
using System;
using System.Linq;
using Xim;
using Xunit;
using static Xim.XIMStateChangeType;

namespace Xim.Tests
{
    public class ConfigurationTests : XimTest
    {
        /// <summary>
        /// A queryable network: Queried, game mode 7, map 5, tag "coop", two teams of 1 to 2.
        /// </summary>
        private static XIMNetworkConfiguration Queryable()
        {
            // The getter returns null before any network exists, so Queryable must run after
            // NewNetwork.
            var config = XIM.NetworkConfiguration;
            // Without Queried the network drops out of query results, as the Local-only and
            // OutOfBandReservation cases show.
            config.AllowPlayerJoins = XIMAllowedPlayerJoins.Queried;
            config.CustomGameMode = 7;
            config.MapIndex = 5;
            config.Tags = new[] { "coop" };
            config.TeamConfiguration.TeamCount = 2;
            config.TeamConfiguration.MinPlayerCountPerTeam = 1;
            config.TeamConfiguration.MaxPlayerCountPerTeam = 2;
            return config;
        }

        private static XIMJoinableNetworkInformation[] Query(XIMJoinableNetworkQueryFilters filters)
        {
            XIM.StartJoinableNetworkQuery(filters);
            // Single requires exactly one completion in the frame. The list is null, not empty,
            // when nothing matches.
            return Of<XIMStartJoinableNetworkQueryCompletedStateChange>(Frame(), StartJoinableNetworkQueryCompleted).Single().JoinableNetworkInformationList;
        }

        [Fact]
        public void ChangesTheNetworkConfiguration()
        {
            // No network exists yet, so there is no configuration to read.
            Assert.Null(XIM.NetworkConfiguration);
            NewNetwork("100");
            var config = XIM.NetworkConfiguration;
            Assert.Equal(XIMAllowedPlayerJoins.None, config.AllowPlayerJoins);
            // Tags default to an empty array rather than null.
            Assert.Empty(config.Tags);

            config.AllowPlayerJoins = XIMAllowedPlayerJoins.Local | XIMAllowedPlayerJoins.Invited;
            config.CustomGameMode = 7;
            config.Description = "Friday night";
            config.DlcModes = 3;
            config.MapIndex = 5;
            config.Passcode = "abc";
            config.RequiredRoles = 2;
            config.RequirePlayerRolesAndSkillConfiguration = true;
            config.Tags = new[] { "coop", "ranked" };
            config.TeamConfiguration.TeamCount = 2;
            config.TeamConfiguration.MinPlayerCountPerTeam = 1;
            config.TeamConfiguration.MaxPlayerCountPerTeam = 2;
            // Edits reach the network only through this setter, and the change arrives in the next
            // frame.
            XIM.NetworkConfiguration = config;

            var changed = new XIMNetworkConfigurationChangedStateChange(Frame().Single());
            // 0x3ff has its ten lowest bits set, one for each of the ten fields changed above.
            Assert.Equal((XIMNetworkConfigurationChanged)0x3ff, changed.NetworkConfigurationChanged);
            var read = XIM.NetworkConfiguration;
            Assert.Equal(XIMAllowedPlayerJoins.Local | XIMAllowedPlayerJoins.Invited, read.AllowPlayerJoins);
            Assert.Equal(7ul, read.CustomGameMode);
            Assert.Equal("Friday night", read.Description);
            Assert.Equal(3ul, read.DlcModes);
            Assert.Equal(5u, read.MapIndex);
            Assert.Equal("abc", read.Passcode);
            Assert.Equal(2, read.RequiredRoles);
            Assert.True(read.RequirePlayerRolesAndSkillConfiguration);
            Assert.Equal(new[] { "coop", "ranked" }, read.Tags);
            // The bytes are TeamCount, MinPlayerCountPerTeam and MaxPlayerCountPerTeam, giving 2,
            // 1, 2.
            Assert.Equal(new byte[] { 2, 1, 2 }, new[] { read.TeamConfiguration.TeamCount, read.TeamConfiguration.MinPlayerCountPerTeam, read.TeamConfiguration.MaxPlayerCountPerTeam });
        }

        [Fact]
        public void SetsNetworkCustomProperties()
        {
            NewNetwork("100");
            XIM.SetNetworkCustomProperty("map", "docks");

            // Of keeps the frame's changes of the given type and wraps each one; setting one
            // property gives exactly one.
            var changed = Of<XIMNetworkCustomPropertiesChangedStateChange>(Frame(), NetworkCustomPropertiesChanged).Single();
            Assert.Equal(new[] { "map" }, changed.PropertyNames);
            Assert.Equal("docks", XIM.GetNetworkCustomProperty("map"));
            // A property that was never set reads as null.
            Assert.Null(XIM.GetNetworkCustomProperty("mode"));
        }

        [Fact]
        public void QueriesJoinableNetworks()
        {
            NewNetwork("100");
            var config = Queryable();
            config.Description = "Friday night";
            config.DlcModes = 3;
            config.RequiredRoles = 2;
            XIM.NetworkConfiguration = config;
            // Draining the configuration change leaves the query's frame holding only its
            // completion, which Single at the next Frame needs.
            Frame();
            var filters = new XIMJoinableNetworkQueryFilters();
            filters.CustomGameModeFilter = 7;
            filters.MapIndexFilter = 5;
            // The network has no passcode, so it passes this filter and reports RequiresPasscode
            // false.
            filters.PasscodeFreeFilter = true;
            filters.TagFilters = new[] { "coop" };
            filters.TeamConfigurationFilter.TeamCount = 2;
            filters.TeamConfigurationFilter.MinPlayerCountPerTeam = 1;
            filters.TeamConfigurationFilter.MaxPlayerCountPerTeam = 2;

            XIM.StartJoinableNetworkQuery(filters);
            var completed = new XIMStartJoinableNetworkQueryCompletedStateChange(Frame().Single());
            Assert.Equal(XIMStartJoinableNetworkQueryResult.Succeeded, completed.Result);
            Assert.Equal(0, completed.ErrorDetail);
            var network = completed.JoinableNetworkInformationList.Single();
            Assert.Equal(0u, network.LocalIndex);
            Assert.Equal(new byte[] { 2, 1, 2 }, new[] { network.TeamConfiguration.TeamCount, network.TeamConfiguration.MinPlayerCountPerTeam, network.TeamConfiguration.MaxPlayerCountPerTeam });
            // Only the user who created the network is in it.
            Assert.Equal(1, network.CurrentPlayerCount);
            Assert.Equal(7ul, network.CustomGameMode);
            Assert.Equal(3ul, network.DlcModes);
            Assert.Equal(2, network.RequiredRoles);
            Assert.Equal("Friday night", network.Description);
            Assert.False(network.RequiresPasscode);
            Assert.Equal(5u, network.MapIndex);
            Assert.Equal(new[] { "coop" }, network.Tags);
            Assert.Equal(0u, network.EstimatedRoundTripLatencyInMilliseconds);

            XIM.StopJoinableNetworkQuery();
            // Stopping the query yields a JoinableNetworkQueryStopped change and nothing else.
            Assert.Equal(new[] { JoinableNetworkQueryStopped }, Types(Frame()));
        }

        [Fact]
        public void AnOverlongDescriptionOrPasscodeThrowsAndSetsNothing()
        {
            NewNetwork("100");
            var config = XIM.NetworkConfiguration;

            // One character past each maximum throws.
            Assert.Throws<ArgumentException>(() => config.Description = new string('d', XIMNetworkConfiguration.MaxDescriptionLength + 1));
            Assert.Throws<ArgumentException>(() => config.Passcode = new string('p', XIMNetworkConfiguration.MaxPasscodeLength + 1));
            // Writing back after the failed sets produces no change and Description stays null, so
            // a rejected value leaves the object untouched.
            XIM.NetworkConfiguration = config;
            Assert.Empty(Frame());
            Assert.Null(XIM.NetworkConfiguration.Description);

            // Exactly the maximum length is accepted.
            config.Description = new string('d', XIMNetworkConfiguration.MaxDescriptionLength);
            config.Passcode = new string('p', XIMNetworkConfiguration.MaxPasscodeLength);
            XIM.NetworkConfiguration = config;
            // Only the two fields set since the last write are flagged.
            Assert.Equal(XIMNetworkConfigurationChanged.Description | XIMNetworkConfigurationChanged.Passcode, new XIMNetworkConfigurationChangedStateChange(Frame().Single()).NetworkConfigurationChanged);
            Assert.Equal(XIMNetworkConfiguration.MaxDescriptionLength, XIM.NetworkConfiguration.Description.Length);
        }

        [Theory]
        [InlineData("game mode")]
        [InlineData("map")]
        [InlineData("passcode")]
        [InlineData("tag")]
        [InlineData("team")]
        public void EachFilterDropsANetworkThatDoesNotMatchIt(string filter)
        {
            NewNetwork("100");
            var config = Queryable();
            var filters = new XIMJoinableNetworkQueryFilters();
            // Each case makes one mismatch with Queryable: game mode 8 against 7, map 6 against 5,
            // a passcode against a passcode-free filter, a tag filter that also requires "ranked",
            // or a maximum team size of 3 against 2.
            switch (filter)
            {
                case "game mode": filters.CustomGameModeFilter = 8; break;
                case "map": filters.MapIndexFilter = 6; break;
                case "passcode": filters.PasscodeFreeFilter = true; config.Passcode = "abc"; break;
                case "tag": filters.TagFilters = new[] { "coop", "ranked" }; break;
                case "team": filters.TeamConfigurationFilter.MaxPlayerCountPerTeam = 3; break;
            }
            XIM.NetworkConfiguration = config;
            // Drains the configuration change so that Query's Single sees only the completion.
            Frame();

            Assert.Null(Query(filters));
        }

        [Fact]
        public void AConfigurationChangeWhileAQueryRunsGivesNewModifiedAndRemoved()
        {
            NewNetwork("100");
            // The default configuration allows no joins, so the first result is null. The query is
            // never stopped, so it keeps reporting.
            Assert.Null(Query(new XIMJoinableNetworkQueryFilters()));

            var config = Queryable();
            XIM.NetworkConfiguration = config;
            // The network turning queryable arrives in the New list, and Modified is null.
            var added = Of<XIMJoinableNetworkQueryUpdatedStateChange>(Frame(), JoinableNetworkQueryUpdated).Single();
            Assert.Equal(5u, added.NewJoinableNetworkInformationList.Single().MapIndex);
            Assert.Null(added.ModifiedJoinableNetworkInformationList);

            // Changing the map of a network that is already listed reports it in the Modified
            // list.
            config.MapIndex = 6;
            XIM.NetworkConfiguration = config;
            var modified = Of<XIMJoinableNetworkQueryUpdatedStateChange>(Frame(), JoinableNetworkQueryUpdated).Single();
            Assert.Equal(6u, modified.ModifiedJoinableNetworkInformationList.Single().MapIndex);

            // Dropping Queried removes the network from the running query.
            config.AllowPlayerJoins = XIMAllowedPlayerJoins.Local;
            XIM.NetworkConfiguration = config;
            var removed = Of<XIMJoinableNetworkQueryUpdatedStateChange>(Frame(), JoinableNetworkQueryUpdated).Single();
            Assert.Null(removed.NewJoinableNetworkInformationList);
            Assert.Single(removed.RemovedJoinableNetworkInformationList);
        }

        [Fact]
        public void ANetworkAllowingOnlyOutOfBandReservationIsNotListed()
        {
            NewNetwork("100");
            var config = Queryable();
            config.AllowPlayerJoins = XIMAllowedPlayerJoins.OutOfBandReservation;
            XIM.NetworkConfiguration = config;
            Frame();

            Assert.Null(Query(new XIMJoinableNetworkQueryFilters()));
        }
    }
}
