using System.Windows.Controls;
using System.Windows.Input;

namespace GraphOfSystemDependencies.CustomControls
{
    /// <summary>
    /// Элемент списка фильтров, знающий, в каком из двух списков он находится.
    /// </summary>
    public class ListViewItemForFilters : ListViewItem
    {
        /// <summary>
        /// Список, в котором находится элемент
        /// </summary>
        public enum ItemStatus
        {
            /// <summary>
            /// Список выбранных фильтров
            /// </summary>
            Selected,
            /// <summary>
            /// Список невыбранных фильтров
            /// </summary>
            Unselected
        }

        /// <summary>
        /// Текущий статус элемента.
        /// </summary>
        public ItemStatus Status { get; set; }

        /// <param name="status">Начальный статус элемента</param>
        /// <param name="content">Текст фильтра</param>
        /// <param name="doubleClickHandler">Хэндлер двойного щелчка, перемещающий элемент в другой список</param>
        public ListViewItemForFilters(ItemStatus status, string content, MouseButtonEventHandler doubleClickHandler)
        {
            Status = status;
            Content = content;
            MouseDoubleClick += doubleClickHandler;
        }
    }
}
