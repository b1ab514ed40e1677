using GraphOfSystemDependencies.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GraphOfSystemDependencies.Service
{
    /// <summary>
    /// Helpers that search the visual tree and switch controls on or off.
    /// </summary>
    public static class ManipulationsWithUIElements
    {
        /// <summary>
        /// Получить всех дочерних элементов указанного элемента с учетом их объединения в ItemsControl дочерних элементов.
        /// </summary>
        /// <typeparam name="T">Базовый класс элементов, которые надо найти.</typeparam>
        /// <param name="dependencyObject">Основной элемент.</param>
        /// <returns></returns>
        public static IEnumerable<T> FindVisualChilds<T>(DependencyObject? dependencyObject) where T : DependencyObject
        {
            //Если нет дочерних объектов, то возвращаем пустой список!!!
            if (null == dependencyObject)
            {
                // A null root gives an empty sequence instead of an exception.
                yield break; //Завершаем вызов
            }

            //Перебираем всех дочерних этого объекта
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
            {
                //Получаем очередного дочернего из интересующих типов
                DependencyObject? ithChild = VisualTreeHelper.GetChild(dependencyObject, i);
                // Every child of type T is yielded before its own descendants, depth first.
                if (null == ithChild) continue;

                //Если очередной этого типа, то возвращаем и идем дальше
                T? targetFormatChild = ithChild as T;
                if (targetFormatChild != null) yield return targetFormatChild;

                //Если очередной является ItemsControl, то перебираем все его дочерние
                if (ithChild is ItemsControl itemsControl)
                {
                    //Перебор и проверка
                    var itemCollection = itemsControl.Items;
                    // The items of an ItemsControl that are T are also yielded. This covers items
                    // that are not yet visual children; data items and strings are skipped. The
                    // same element can therefore come out twice, once as an item and once as a
                    // visual child.
                    foreach (var item in itemCollection)
                    {
                        //Каждый дочерний целевого формата возвращаем
                        if (item is T itemOfTargetFormat) yield return itemOfTargetFormat;
                    }
                }

                //Ищем и проверяем все вложенные дочерние
                foreach (var childOfChild in FindVisualChilds<T>(ithChild))
                {
                    //Возвращаем проверяемый метод, прерывая его выполнение, до тех пор пока не передадим значение, затем возвращаем управление и процесс цикла for
                    yield return childOfChild;
                }
            }
            //В конце шагов рекурсии завершаем цикл
        }


        /// <summary>
        /// Задать новый статус активности элементам с помощью тэгов.
        /// </summary>
        /// <param name="targetForSearch">Целевой окно, панель, элемент или группа элементов.</param>
        /// <param name="tags">Целевой тег или теги.</param>
        /// <param name="newActive">Новая активность.</param>
        public static void SetNewActiveForUIElementByTag(DependencyObject targetForSearch, ETags[] tags, bool newActive)
        {
            //Пробуем найти все целевые элементы с тегами
            var findedTargetElements = new List<Control>();
            // A control matches when its Tag text contains the tag word. A substring match also
            // finds composite tags such as "Prefix-Word-Number".
            foreach (var tag in tags)
            {
                //Ищем все нужные элементы в запрошенном целевом объекте
                var tagElements = FindVisualChilds<Control>(targetForSearch)
                    .Where(c => c.Tag != null && c.Tag.ToString().Contains(UIElementsInfo.Tags[tag]));

                //Добавляем все найденные в список
                findedTargetElements.AddRange(tagElements);
            }
            //Оставляем только уникальные
            findedTargetElements = findedTargetElements.Distinct().ToList();


            //Переключаем активность найденных элементов
            foreach (var tagElement in findedTargetElements)
            {
                //переключаем
                tagElement.IsEnabled = newActive;
            }
        }
    }
}
