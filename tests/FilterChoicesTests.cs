/*
 * Checks which Ris ids and service names the data assets offer as filter choices, using one shared
 * set of four links where provider 10 serves two consumers.
 */
using GraphOfSystemDependencies.Entities;
using GraphOfSystemDependencies.Structures;
using System.Collections.Generic;
using Xunit;

namespace GraphOfSystemDependencies.Tests
{
    public class FilterChoicesTests
    {
        private static List<ItSystemDependence> Links() => new List<ItSystemDependence>
        {
            new ItSystemDependence { ConsumerRisId = 1, ProviderRisId = 10, ProviderName = "Шина данных" },
            new ItSystemDependence { ConsumerRisId = 1, ProviderRisId = 20, ProviderName = "Хранилище" },
            new ItSystemDependence { ConsumerRisId = 2, ProviderRisId = 10, ProviderName = "Шина данных" },
            new ItSystemDependence { ConsumerRisId = 3, ProviderRisId = 30, ProviderName = "Почта" }
        };

        [Fact]
        public void ChoicesAreTheLinkedSystemsEachOnceAndAllWithoutFilter()
        {
            var asset = new DataAssetForGraph { Data = Links() };

            // Consumers linked to providers 10 or 20 are 1 (through both) and 2 (through 10), and
            // consumer 1 still appears once.
            Assert.Equal(new List<int> { 1, 2 }, asset.GetAllConsumersRisIds(new List<int> { 10, 20 }));
            Assert.Equal(new List<int> { 10, 20 }, asset.GetAllProvidersRisIds(new List<int> { 1, 2 }));
            // An empty filter list means no filter: every consumer or provider in the data is
            // returned, in first-seen order.
            Assert.Equal(new List<int> { 1, 2, 3 }, asset.GetAllConsumersRisIds(new List<int>()));
            Assert.Equal(new List<int> { 10, 20, 30 }, asset.GetAllProvidersRisIds(new List<int>()));
        }

        [Fact]
        public void MainDataAssetGivesConsumerIdsAndProviderNamesEachOnce()
        {
            var asset = new MainDataAsset { ListOfDependencies = Links() };

            Assert.Equal(new List<int> { 1, 2, 3 }, asset.GetAllRisIds());
            // Names follow first appearance, so the second "Шина данных" row adds nothing.
            Assert.Equal(new List<string> { "Шина данных", "Хранилище", "Почта" }, asset.GetAllServicesNames());
        }
    }
}
