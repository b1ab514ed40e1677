using GraphOfSystemDependencies.ApplicationWindows;
using GraphOfSystemDependencies.CustomControls;
using GraphOfSystemDependencies.MVVM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GraphOfSystemDependencies.Controllers
{
    /// <summary>
    /// Backing model for the two-list filter dialog. Each filter's ToString text is both the item
    /// caption and the key that maps a view item back to a filter. T must be sortable by
    /// List.Sort's default comparer.
    /// </summary>
    public class FilterSelectionController<T> : BaseViewModel
    {
        public FilterSelectionController(List<T> currentFilters, List<T> allFilters)
        {
            // With no current filters, everything starts unselected. When both lists are null or
            // empty, both views stay empty.
            if (currentFilters != null && currentFilters.Count > 0)
            {
                // The caller's list is kept by reference, so the Sort below also reorders the
                // caller's list.
                _SelectedFilters = currentFilters;

                _SelectedFilters.Sort();

                SelectedListViewItems = CreateListOfListViewItemForFilters(_SelectedFilters, ListViewItemForFilters.ItemStatus.Selected, SelectedFilterItem_DoubleClick);

                _AllFilters = allFilters;

                _AllFilters.Sort();

                // Except uses T's equality and yields distinct values, so a filter listed twice in
                // allFilters shows once here.
                UnselectedListViewItems = CreateListOfListViewItemForFilters(_AllFilters.Except(_SelectedFilters).ToList(), ListViewItemForFilters.ItemStatus.Unselected, UnselectedFilterItem_DoubleClick);
            }
            else if (allFilters != null && allFilters.Count > 0)
            {
                _AllFilters = allFilters;

                _AllFilters.Sort();

                UnselectedListViewItems = CreateListOfListViewItemForFilters(_AllFilters, ListViewItemForFilters.ItemStatus.Unselected, UnselectedFilterItem_DoubleClick);
            }
        }

        #region Properties
        RelayCommand resetFiltersLists;
        public RelayCommand ResetFiltersLists
        {
            get
            {
                return resetFiltersLists ?? (resetFiltersLists = new RelayCommand(obj =>
                {
                    // A copy is passed because the move removes each item from
                    // SelectedListViewItems while iterating the items list.
                    MoveListViewItemsBetweenLists(SelectedListViewItems, UnselectedListViewItems, SelectedListViewItems.ToList());
                }));
            }
        }

        FiltersSelectionWindow _filtersSelectionWindow { get; set; }

        /// <summary>
        /// Список выбранных элементов списка фильтров для представления
        /// </summary>
        public List<ListViewItemForFilters> SelectedListViewItems
        {
            get { return _selectedListViewItems; }
            set
            {
                _selectedListViewItems = value;
                OnPropertyChanged("SelectedListViewItems");
            }
        }

        /// <summary>
        /// Список невыбранных элементов списка фильтров для представления
        /// </summary>
        public List<ListViewItemForFilters> UnselectedListViewItems
        {
            get { return _unselectedListViewItems; }
            set
            {
                _unselectedListViewItems = value;
                OnPropertyChanged("UnselectedListViewItems");
            }
        }
        #endregion

        #region Private fields
        List<T> _SelectedFilters = new List<T>();

        List<T> _AllFilters = new List<T>();

        List<ListViewItemForFilters> _selectedListViewItems = new List<ListViewItemForFilters>();

        List<ListViewItemForFilters> _unselectedListViewItems = new List<ListViewItemForFilters>();
        #endregion

        #region Methods
        /// <summary>
        /// Функция, выводящая диалоговое окно выбора фильтров
        /// </summary>
        /// <returns>Возвращает признак применения и список выбранных фильтров. В случае закрытия окна без применения фильтров возвращает false и прежний список</returns>
        public (bool, List<T>) ShowFiltersSelectionDialog()
        {
            _filtersSelectionWindow = new FiltersSelectionWindow();
        
            // Every call builds a new window and wires its buttons; double-click handlers live on
            // the items themselves.
            _filtersSelectionWindow.MoveFiltersToSelected_Button.Click += MoveFiltersToSelected_Button_Click;
            _filtersSelectionWindow.MoveFiltersToUnselected_Button.Click += MoveFiltersToUnselected_Button_Click;
            _filtersSelectionWindow.DataContext = this;

            // ShowDialog returns bool?, so both false and null count as closing without applying.
            var result = _filtersSelectionWindow.ShowDialog();

            if (result == true)
            {
                // The result is rebuilt from the selected items' text, not taken from the view
                // objects.
                this._SelectedFilters = ConvertListOfListViewItemForFiltersToFilters(SelectedListViewItems);
                return (true, _SelectedFilters);
            }
            else
            {
                // Moves that were not applied are discarded, so the next showing starts from the
                // applied filters.
                SelectedListViewItems = CreateListOfListViewItemForFilters(_SelectedFilters, ListViewItemForFilters.ItemStatus.Selected, SelectedFilterItem_DoubleClick);
                UnselectedListViewItems = CreateListOfListViewItemForFilters(_AllFilters.Except(_SelectedFilters).ToList(), ListViewItemForFilters.ItemStatus.Unselected, UnselectedFilterItem_DoubleClick);
                return (false, this._SelectedFilters);
            }
        }

        /// <summary>
        /// Функция, конвертирующая список представлений фильтров в лист выбранных фильтров
        /// </summary>
        /// <param name="listViewItems">Список представлений фильтров для конвертации</param>
        /// <returns>Список фильтров</returns>
        private List<T> ConvertListOfListViewItemForFiltersToFilters(List<ListViewItemForFilters> listViewItems)
        {
            List<T> result = new List<T>();

            foreach (var item in this._AllFilters)
            {
                foreach (var listViewItem in listViewItems)
                {
                    // The output follows _AllFilters order, not view order. Selected text with no
                    // match in _AllFilters is dropped. Two filters with equal text are both added.
                    if (item.ToString() == listViewItem.Content.ToString())
                    {
                        result.Add(item);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Статическая фунция, создающая список ListViewItem без каких либо изменений на основании переданного списка фильтров
        /// и устанавливающая им статус.
        /// </summary>
        /// <param name="values">Переданный список фильтров</param>
        /// <param name="status">Требумое для представлений фильтров состояние</param>
        /// <returns>Возвращает список ListViewItemForFilters</returns>
        public static List<ListViewItemForFilters> CreateListOfListViewItemForFilters(List<T> values, ListViewItemForFilters.ItemStatus status, MouseButtonEventHandler doubleClickHandler)
        {
            // Null or empty input gives a new empty list, never null.
            if (values == null || values.Count <= 0) return new List<ListViewItemForFilters>();

            List<ListViewItemForFilters> itemsToSelect = new List<ListViewItemForFilters>();

            foreach (T item in values)
            {
                var itemToSelect = new ListViewItemForFilters(status, item.ToString(), doubleClickHandler);
                itemsToSelect.Add(itemToSelect);
            }

            return itemsToSelect;
        }

        /// <summary>
        /// Функция, предназначенная для перемещения объектов типа ListViewItemForFilters
        /// из одного списка в другой. Хэндлер событий мыши будет удалён со старого объекта и добавлен к новому согласно их статусам
        /// </summary>
        /// <param name="source">Старый список, в котором будет происходить удаление объекта</param>
        /// <param name="target">Новый список, в который будет перемещён объект из старого</param>
        /// <param name="items">Перемещаемые объекты</param>
        private void MoveListViewItemsBetweenLists(List<ListViewItemForFilters> source, List<ListViewItemForFilters> target, List<ListViewItemForFilters> items)
        {
            // If any argument is null, nothing is moved.
            if (source == null || target == null || items == null) return;

            foreach (var item in items)
            {

                source.Remove(item);

                // The item's own status, not the source list, decides the direction. Callers must
                // pass items whose status matches the source.
                if (item.Status == ListViewItemForFilters.ItemStatus.Selected)
                {
                    item.Status = ListViewItemForFilters.ItemStatus.Unselected;
                    // The handler is swapped so the next double-click moves the item back.
                    // Removing before adding keeps a single subscription.
                    item.MouseDoubleClick -= SelectedFilterItem_DoubleClick;
                    item.MouseDoubleClick += UnselectedFilterItem_DoubleClick;
                }
                else
                {
                    item.Status = ListViewItemForFilters.ItemStatus.Selected;
                    item.MouseDoubleClick -= UnselectedFilterItem_DoubleClick;
                    item.MouseDoubleClick += SelectedFilterItem_DoubleClick;
                }
            }

            // Source and target are changed in place, which raises no property change by itself.
            target.AddRange(items);

            // The sort reassigns both properties, and that raises the notifications.
            SortListsOfListViewItems();
        }
        #endregion

        #region Double-click method
        /// <summary>
        /// Хэндлер, срабатывающий по двойному щелчку ЛКМ. Перещает один элемент из списка невыбранных в список выбранных
        /// </summary>
        private void UnselectedFilterItem_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            var item = sender as ListViewItemForFilters;

            List<ListViewItemForFilters> listOneItem = new List<ListViewItemForFilters>() { item};

            MoveListViewItemsBetweenLists(UnselectedListViewItems, SelectedListViewItems, listOneItem);
        }

        /// <summary>
        /// Хэндлер, срабатывающий по двойному щелчку ЛКМ. Перещает один элемент из списка выбранных в список невыбранных
        /// </summary>
        public void SelectedFilterItem_DoubleClick(object sender, RoutedEventArgs e)
        {
            var item = sender as ListViewItemForFilters;

            List<ListViewItemForFilters> listOneItem = new List<ListViewItemForFilters>() { item };

            MoveListViewItemsBetweenLists(SelectedListViewItems, UnselectedListViewItems, listOneItem);
        }
        #endregion

        #region Only-click methods
        /// <summary>
        /// Обработчик нажатия кнопки перемещения фильтров в список выбранных
        /// </summary>
        private void MoveFiltersToSelected_Button_Click(object sender, RoutedEventArgs e)
        {
            // With nothing highlighted, only a message is shown and no list changes.
            if (_filtersSelectionWindow.UnselectedFilters_ListView.SelectedItems.Count <= 0)
            {
                MessageBox.Show("Сначала выберите перемещаемые фильтры", "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                var selectedItems = new List<ListViewItemForFilters>();

                // The selection is copied first so the move does not walk the view's live
                // selection while the lists change.
                foreach (var item in _filtersSelectionWindow.UnselectedFilters_ListView.SelectedItems)
                {
                    selectedItems.Add(item as ListViewItemForFilters);
                }

                MoveListViewItemsBetweenLists(UnselectedListViewItems, SelectedListViewItems, selectedItems);
            }
        }

        /// <summary>
        /// Обработчик нажатия кнопки перемещения фильтров в список невыбранных
        /// </summary>
        private void MoveFiltersToUnselected_Button_Click(object sender, RoutedEventArgs e)
        {
            if (_filtersSelectionWindow.SelectedFilters_ListView.SelectedItems.Count <= 0)
            {
                MessageBox.Show("Сначала выберите перемещаемые фильтры", "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                var selectedItems = new List<ListViewItemForFilters>();

                foreach (var item in _filtersSelectionWindow.SelectedFilters_ListView.SelectedItems)
                {
                    selectedItems.Add(item as ListViewItemForFilters);
                }

                MoveListViewItemsBetweenLists(SelectedListViewItems, UnselectedListViewItems, selectedItems);
            }
        }
        #endregion

        #region Sorter
        /// <summary>
        /// Процедура, сортирующая списки выбранных и невыбранных фильтров по возрастанию
        /// </summary>
        private void SortListsOfListViewItems()
        {
            // Only int and string filters are re-sorted here.
            if (typeof(T) == typeof(int))
            {
                // Sorting parsed numbers keeps 2 before 10; ordering the text would put "10"
                // before "2".
                this.SelectedListViewItems = this.SelectedListViewItems.OrderBy(x => int.Parse(x.Content.ToString())).ToList();
                this.UnselectedListViewItems = this.UnselectedListViewItems.OrderBy(x => int.Parse(x.Content.ToString())).ToList();
            }
            else if (typeof(T) == typeof(string))
            {
                this.SelectedListViewItems = this.SelectedListViewItems.OrderBy(x=> x.Content.ToString()).ToList();
                this.UnselectedListViewItems = this.UnselectedListViewItems.OrderBy(x => x.Content.ToString()).ToList();
            }
        }
        #endregion
    }
}
