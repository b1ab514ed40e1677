using GraphOfSystemDependencies.Controllers;
using GraphOfSystemDependencies.Entities;
using GraphOfSystemDependencies.Enums;
using GraphOfSystemDependencies.GraphXVisualisation.Structures;
using GraphOfSystemDependencies.ImportExport;
using GraphOfSystemDependencies.Service;
using GraphOfSystemDependencies.Structures;
using GraphX.Common.Enums;
using GraphX.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuickGraph;

namespace GraphOfSystemDependencies
{
    /// <summary>
    /// Логика взаимодействия для MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Основные данные пришедшие от сервиса ИРИС или из файла
        /// </summary>
        DataAssetForGraph AssetForGraph = new DataAssetForGraph();

        /// <summary>
        /// Данные, которые нужно показать на графе, но уже после применения фильтров
        /// </summary>
        DataAssetForGraph AssetForGraphWithFilters = new DataAssetForGraph();

        /// <summary>
        /// Фильтры для отображения данных
        /// </summary>
        Filter Filter = new Filter();

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            //Настройка алгоритма расположения данных на графе
            SoftwareDependenciesLogicCore logicCore = new SoftwareDependenciesLogicCore();
            // FSA overlap removal with 50-unit gaps keeps vertices apart after the LinLog layout.
            logicCore.DefaultOverlapRemovalAlgorithm = OverlapRemovalAlgorithmTypeEnum.FSA;
            logicCore.DefaultOverlapRemovalAlgorithmParams.HorizontalGap = 50;
            logicCore.DefaultOverlapRemovalAlgorithmParams.VerticalGap = 50;

            // The logic core is assigned before the layout algorithm and the edge label settings
            // are applied.
            GeneralGraph_Area.LogicCore = logicCore;
            GeneralGraph_Area.LogicCore.DefaultLayoutAlgorithm = LayoutAlgorithmTypeEnum.LinLog;
            GeneralGraph_Area.ShowAllEdgesLabels();
            GeneralGraph_Area.AlignAllEdgesLabels();
            // Export and relayout are enabled only from this handler, after generation finishes.
            GeneralGraph_Area.GenerateGraphFinished += GeneralGraph_GenerateGraphFinished;
        }

        /// <summary>
        /// Функция вызывается, когда создаётся главное окно.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The XAML title ends with "Версия: ", so the version is appended to it.
            this.Title += GraphOfSystemDependencies.ProjectInfo.GetProjectAssemblyVersion().ToString();
            if (AssetForGraph.Import())
            {
                // The filtered set starts as a copy of all data, so filtering never changes the
                // full list.
                AssetForGraphWithFilters.Data = AssetForGraph.Data.ToList();
                SetButtonsNewActive(true);
            }
            else
            {
                SetButtonsNewActive(false);
                MessageBox.Show("Не удалось загрузить данные в автоматическом режиме. Возможно в директории приложения" +
                    " отсутсвует CSV-файл, его структура не подходит, или в директории присутствует несколько CSV-файлов." +
                    " Загрузите данные самостоятельно используя функцию импорта.", "Уведомление", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Функция устанавливает кнопкам и другим элементам UI значение активены/отключены
        /// </summary>
        /// <param name="newActive">Если true - кнопки будут активны, если false - отключены</param>
        private void SetButtonsNewActive(bool newActive)
        {
            //Кнопки/меню от TEXT автоматически становятся активными при успешной загрузке данных
            ETags[] eTags = new ETags[] { ETags.FilterByProvider, ETags.FilterByConsumer, ETags.ExportData };
            // All elements tagged FilterByProvider, FilterByConsumer or ExportData are switched at
            // once, the reset buttons included.
            ManipulationsWithUIElements.SetNewActiveForUIElementByTag(this, eTags, newActive);

            //Кнопки/меню от Control автоматически ставятся в активное состояние при см. другие функции
            DrawGraph_Button.IsEnabled = newActive;
        }

        /// <summary>
        /// Функция, которая вызывается при нажатии на кнопку фильтрации по потребителю.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilterByConsumer_Button_Click(object sender, RoutedEventArgs e)
        {
            // The choices offered are narrowed by the current provider filter, so only consumers
            // linked to the chosen providers appear.
            var ConsumerFilterController = new FilterSelectionController<int>(Filter.ConsumerRisIdFilters, AssetForGraph.GetAllConsumersRisIds(Filter.ProvidersRisIdFilters));

            var (userChooseSomethingTrue, newFilters) = ConsumerFilterController.ShowFiltersSelectionDialog();

            ETags[] eTagsForRollbackChanges = new ETags[] { ETags.FilterByProvider };
            // Cancelling the dialog keeps the current filters.
            if (!userChooseSomethingTrue)
            { 
                return;
            }
            // Confirming an empty selection works the same as pressing reset.
            if (!(newFilters.Count > 0))
            {
               ResetFilterByConsumer_Button_Click(sender, e);
                return;
            }

            Filter.ConsumerRisIdFilters = newFilters;
            FiltersByConsumerCounter_TextBlock.Text = Filter.ConsumerRisIdFilters.Count.ToString();
            // Both filters are applied together each time, so the result is their intersection.
            AssetForGraphWithFilters.Data = FilterItSystemDependencesList(AssetForGraph.Data, Filter.ConsumerRisIdFilters, Filter.ProvidersRisIdFilters);
            // Once a consumer filter is set, the provider filter controls are disabled and only
            // one side can be chosen at a time.
            ManipulationsWithUIElements.SetNewActiveForUIElementByTag(this, eTagsForRollbackChanges, false);
        }

        /// <summary>
        /// Функция, которая вызывается при нажатии на кнопку фильтрации по поставщику.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilterByProvider_Button_Click(object sender, RoutedEventArgs e)
        {
            // Provider choices are narrowed by the current consumer filter.
            var ProvidersFilterController = new FilterSelectionController<int>(Filter.ProvidersRisIdFilters, AssetForGraph.GetAllProvidersRisIds(Filter.ConsumerRisIdFilters));

            var (userChooseSomethingTrue, newFilters) = ProvidersFilterController.ShowFiltersSelectionDialog();

            ETags[] eTagsForRollbackChanges = new ETags[] { ETags.FilterByConsumer };
            if (!userChooseSomethingTrue)
            {
                return;
            }
            if (!(newFilters.Count > 0))
            {
                ResetFilterByProvider_Button_Click(sender, e);
                return;
            }

            Filter.ProvidersRisIdFilters = newFilters;
            FiltersByProviderCounter_TextBlock.Text = Filter.ProvidersRisIdFilters.Count.ToString();
            AssetForGraphWithFilters.Data = FilterItSystemDependencesList(AssetForGraph.Data, Filter.ConsumerRisIdFilters, Filter.ProvidersRisIdFilters);
            // Disables the consumer filter controls while the provider filter is in force.
            ManipulationsWithUIElements.SetNewActiveForUIElementByTag(this, eTagsForRollbackChanges, false);
        }

        /// <summary>
        /// Функция конструирует новый список зависимостей систем из полученного списка, исходя из списка RisId для Потребителя
        /// и из списка RisId для Поставщика. Если фильтр по RisId для Потребителя/Поставщика пустой - он игнорируется.
        /// Если оба фильтра пустые - возвращается исходный список из аргумента list
        /// </summary>
        /// <param name="list">Список зависимостей систем, в котором нужно отфильтровать данные по переданным спискам RisId</param>
        /// <param name="consumersRisIds">Список RisId для фильтрации по Потребителю</param>
        /// <param name="providersRisIds">Список RisId для фильтрации по Поставщику</param>
        /// <returns>Возвращает новый список отфильтрованных данных</returns>
        private List<ItSystemDependence> FilterItSystemDependencesList(List<ItSystemDependence> list, List<int> consumersRisIds, List<int> providersRisIds)
        {
            List<ItSystemDependence> filteredBy1stFilter = new List<ItSystemDependence>();
            List<ItSystemDependence> filteredBy2ndFilter = new List<ItSystemDependence>();

            // Null or empty input is returned unchanged.
            if (list == null || !(list.Count > 0)) return list;

            if (consumersRisIds != null && consumersRisIds.Count > 0)
            {
                foreach (int item in consumersRisIds)
                {
                    // Matches are taken from AssetForGraph.Data, not from the list argument.
                    List<ItSystemDependence> allBySystemConsumer = AssetForGraph.Data.Where(i => i.ConsumerRisId == item).ToList();
                    filteredBy1stFilter.AddRange(allBySystemConsumer);
                }
            }
            else filteredBy1stFilter = list;

            if (providersRisIds != null && providersRisIds.Count > 0)
            {
                foreach (int item in providersRisIds)
                {
                    List<ItSystemDependence> allBySystemProvider = AssetForGraph.Data.Where(i => i.ProviderRisId == item).ToList();
                    filteredBy2ndFilter.AddRange(allBySystemProvider);
                }
            }
            else filteredBy2ndFilter = list;

            // Intersect compares ItSystemDependence by reference and its default equality; records
            // matching several filter ids appear only once. For example, consumers {1} and
            // providers {5} keep only links 1 to 5.
            return filteredBy1stFilter.Intersect(filteredBy2ndFilter).ToList();
        }

        /// <summary>
        /// Функция, которая вызывается при нажатии на кнопку "Построить граф".
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DrawGraph_Button_Click(object sender, RoutedEventArgs e)
        {
            DrawGraph(AssetForGraphWithFilters.Data, this.GeneralGraph_Area);
        }

        /// <summary>
        /// Функция, которая строит граф.
        /// </summary>
        /// <param name="listOfDependensies">Список зависимоcтей систем</param>
        /// <param name="graphArea">Ссылка на контрол, на котором нужно отобразить граф</param>
        private void DrawGraph(List<ItSystemDependence> listOfDependensies, SoftwareDependeciesGraphArea graphArea)
        {
            if (listOfDependensies == null || graphArea == null) return;
            ETags[] buttonAndMenuItemETags = new ETags[] { ETags.ExportGraph };
            ManipulationsWithUIElements.SetNewActiveForUIElementByTag(this, buttonAndMenuItemETags, false);
            // Old vertices and edges are removed before the new graph is built.
            graphArea.ClearLayout(true, false, false);
            SoftwareDependenciesGraph graph = new SoftwareDependenciesGraph();

            foreach (ItSystemDependence item in listOfDependensies)
            {
                // Vertices are looked up by RisId, so a system that appears in several rows
                // becomes one node; the name and criticality come from its first row.
                SoftwareDataVertex consumerVertex = graph.Vertices.Where(x => x.RisId == item.ConsumerRisId).FirstOrDefault();
                if (consumerVertex == null)
                {
                    consumerVertex = new SoftwareDataVertex(item.ConsumerName, item.ConsumerCriticalityLevel, item.ConsumerRisId);
                }
                // QuickGraph ignores adding a vertex that is already present, so reusing one is
                // harmless.
                graph.AddVertex(consumerVertex);

                SoftwareDataVertex providerVertex = graph.Vertices.Where(x => x.RisId == item.ProviderRisId).FirstOrDefault();
                if (providerVertex == null)
                {
                    providerVertex = new SoftwareDataVertex(item.ProviderName, item.ProviderCriticalityLevel, item.ProviderRisId);
                }
                graph.AddVertex(providerVertex);

                SoftwareDataEdge edge = null;

                // With a provider filter, edges are weighted by the consumer's criticality;
                // otherwise by the provider's, so the level shown belongs to the non-filtered
                // side.
                if (Filter.ProvidersRisIdFilters.Count > 0)
                {
                    // The edge points from provider to consumer, with the technology as its label.
                    edge = new SoftwareDataEdge(providerVertex, consumerVertex, item.ConsumerCriticalityLevel, 1) { Text = item.UsedTechnology };
                }
                else
                {
                    edge = new SoftwareDataEdge(providerVertex, consumerVertex, item.ProviderCriticalityLevel, 1) { Text = item.UsedTechnology };
                }

                graph.AddEdge(edge);
            }

            graphArea.GenerateGraph(graph, true, true);
        }

        /// <summary>
        /// Функция, которая вызывается при нажатии на кнопку "Экспорт в PDF"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportGraphIntoPdf_MenuItem_Click(object sender, RoutedEventArgs e)
        {
            GeneralGraph_Area.PrintDialog("", 0);
        }

        /// <summary>
        /// Функция, которая вызывается при окончании построения графа
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GeneralGraph_GenerateGraphFinished(object sender, EventArgs e)
        {
            GeneralGraph_ZoomControl.ZoomToFill();
            RelayoutGraph_Button.IsEnabled = true;
            ETags[] buttonAndMenuItemETags = new ETags[] { ETags.ExportGraph };
            // Printing is enabled only once a graph is generated, and is disabled again at the
            // start of each redraw.
            ManipulationsWithUIElements.SetNewActiveForUIElementByTag(this, buttonAndMenuItemETags, true);
        }

        /// <summary>
        /// Функция, которая вызывается при нажатии на кнопку "Импорт !!необратимый сброс!! !!бета!!"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Import_Button_Click(object sender, RoutedEventArgs e)
        {
            // On failure the loaded data and filters are left as they were.
            if (AssetForGraph.ImportFromNewFile())
            {
                AssetForGraphWithFilters.Data = AssetForGraph.Data.ToList();
                // Null sender and args are passed; the reset handlers never read them.
                ResetFilterByConsumer_Button_Click(null, null);
                ResetFilterByProvider_Button_Click(null, null);
                SetButtonsNewActive(true);
            }
        }

        /// <summary>
        /// Функция, которая вызывается при нажатии на кнопку "Перестроить расположение объектов".
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RelayoutGraph_Button_Click(object sender, RoutedEventArgs e)
        {
            this.GeneralGraph_Area.RelayoutGraph();
            GeneralGraph_ZoomControl.ZoomToFill();
        }

        /// <summary>
        /// Функция, которая вызывается при нажатии на кнопку "Сбросить фильтры по Потребителю".
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetFilterByConsumer_Button_Click(object sender, RoutedEventArgs e)
        {
            // Clears the list in place, so any other holder of that reference sees it empty.
            Filter.ConsumerRisIdFilters.Clear();
            // This assigns the same list, not a copy, and also drops the provider filter from the
            // view while its counter stays.
            AssetForGraphWithFilters.Data = AssetForGraph.Data;
            FiltersByConsumerCounter_TextBlock.Text = "0";
            ETags[] eTagsForSetNewActive = new ETags[] { ETags.FilterByProvider };
            ManipulationsWithUIElements.SetNewActiveForUIElementByTag(this, eTagsForSetNewActive, true);
        }

        /// <summary>
        /// Функция, которая вызывается при нажатии на кнопку "Сбросить фильтры по Поставщику".
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetFilterByProvider_Button_Click(object sender, RoutedEventArgs e)
        {
            Filter.ProvidersRisIdFilters.Clear();
            // Like the consumer reset, this shows all data again and ignores any consumer filter
            // still set.
            AssetForGraphWithFilters.Data = AssetForGraph.Data;
            FiltersByProviderCounter_TextBlock.Text = "0";
            ETags[] eTagsForSetNewActive = new ETags[] { ETags.FilterByConsumer };
            ManipulationsWithUIElements.SetNewActiveForUIElementByTag(this, eTagsForSetNewActive, true);
        }


        /// <summary>
        /// Функция, которая вызывается при нажатии на кнопку "Экспортировать в txt".
        /// Вызывает функцию, которая экспортирует список данных, отобранных согласно примененным фильтрам.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportGraphIntoTxt_MenuItem_Click(object sender, RoutedEventArgs e)
        {
            // The flag is true only when there is no consumer filter; a provider filter alone
            // leaves it true.
            bool isProviderModel = true;
            if (Filter.ConsumerRisIdFilters.Count > 0)
            {
                isProviderModel = false;
            }

            List<ItSystemDependence> dataForExport = AssetForGraphWithFilters.Data;
            // What is exported is the filtered list, not whatever graph was last drawn.
            Txt.Write(in dataForExport, isProviderModel);
        }
    }
}
