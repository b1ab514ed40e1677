/*
 * Writes semicolon-separated CSV files to the temp folder and reads them through ImportCsv with
 * the asset's class map. The tests then check the parsed rows, the exception on a foreign header,
 * the skipping of unreadable files in a batch, and how FixData fills ids from consumer names.
 */
using CsvHelper;
using GraphOfSystemDependencies.Entities;
using GraphOfSystemDependencies.Enums;
using GraphOfSystemDependencies.Structures;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace GraphOfSystemDependencies.Tests
{
    public class ImportTests
    {
        /// <summary>
        /// Column names match the property names the class map reads, separated by semicolons.
        /// </summary>
        private const string Header = "ConsumerRisId;ConsumerName;ConsumerCriticalityLevel;ProviderRisId;ProviderName;ProviderCriticalityLevel;UsedTechnology\n";

        private static string WriteCsv(string text)
        {
            // A random file name keeps each written file apart from the others.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void ImportedFileGivesIdsNamesLevelsAndTechnologies()
        {
            // The first row has no consumer id, so the map reads 0 and FixData takes 12 from the
            // "12_3 " prefix; "не указан" is no known level name, so it becomes Unknown.
            string path = WriteCsv(Header +
                ";12_3 Бухгалтерия;Mission Critical;40;Шина данных;Business Critical;REST\n" +
                "7;Склад;Other;40;Шина данных;не указан;SOAP, MQ\n");
            var asset = new DataAssetForGraph();

            asset.Data = ImportCsv.TryByTemplate<ItSystemDependence>(path, asset.MapForImportFromCsv);
            asset.FixData();

            Assert.Equal(2, asset.Data.Count);
            var first = asset.Data[0];
            Assert.Equal((12, "Бухгалтерия", ECriticalityLevel.MissionCritical), (first.ConsumerRisId, first.ConsumerName, first.ConsumerCriticalityLevel));
            Assert.Equal((40, "Шина данных", ECriticalityLevel.BusinessCritical, "REST"), (first.ProviderRisId, first.ProviderName, first.ProviderCriticalityLevel, first.UsedTechnology));
            var second = asset.Data[1];
            Assert.Equal((7, "Склад", ECriticalityLevel.Other), (second.ConsumerRisId, second.ConsumerName, second.ConsumerCriticalityLevel));
            // The comma in "SOAP, MQ" stays inside one field, as the test expects.
            Assert.Equal((ECriticalityLevel.Unknown, "SOAP, MQ"), (second.ProviderCriticalityLevel, second.UsedTechnology));
        }

        [Fact]
        public void FileOfAnotherStructureThrows()
        {
            string path = WriteCsv("Name;Value\nКасса;1\n");

            // A header without the mapped columns makes the read throw a CsvHelper exception.
            Assert.ThrowsAny<CsvHelperException>(() => ImportCsv.TryByTemplate<ItSystemDependence>(path, new DataAssetForGraph().MapForImportFromCsv));
        }

        [Fact]
        public void MultipleFilesSkipTheOnesThatFailToRead()
        {
            string good = WriteCsv(Header + "5;Касса;Other;40;Шина данных;Other;REST\n");
            string wrong = WriteCsv("Name;Value\nКасса;1\n");

            // The wrong-structure file and the missing path are both skipped, which leaves the one
            // row of the good file.
            var rows = ImportCsv.TryMultipleByTemplate<ItSystemDependence>(new[] { wrong, good, good + ".missing" }, new DataAssetForGraph().MapForImportFromCsv);

            Assert.Equal(5, Assert.Single(rows).ConsumerRisId);
        }

        [Fact]
        public void FixDataCutsThePrefixAndTakesTheIdOnlyWhenTheRowHasNone()
        {
            var asset = new DataAssetForGraph
            {
                Data = new List<ItSystemDependence>
                {
                    new ItSystemDependence { ConsumerRisId = 5, ConsumerName = "77_1 Касса" },
                    new ItSystemDependence { ConsumerRisId = 0, ConsumerName = "31 Касса" },
                    new ItSystemDependence { ConsumerRisId = 0, ConsumerName = "Касса 8_2" }
                }
            };

            asset.FixData();

            Assert.Equal((5, "Касса"), (asset.Data[0].ConsumerRisId, asset.Data[0].ConsumerName));
            Assert.Equal((31, "Касса"), (asset.Data[1].ConsumerRisId, asset.Data[1].ConsumerName));
            // Row 1 keeps its id 5 but loses its prefix, row 2 takes 31 from a plain number
            // prefix, and a number after the name is left as it is.
            Assert.Equal((0, "Касса 8_2"), (asset.Data[2].ConsumerRisId, asset.Data[2].ConsumerName));
        }
    }
}
