using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GraphOfSystemDependencies.Structures
{
    /// <summary>
    /// Holds the chosen consumer and provider id filters; an empty list means no filter of that
    /// kind.
    /// </summary>
    public class Filter: INotifyPropertyChanged
    {
        //Внутренние поля
        private List<int> _consumerRisIdFilters = new List<int>();
        private List<int> _providersRisIdFilters = new List<int>();

        //Внешние поля
        /// <summary>
        /// Активные фильтры по потребителям.
        /// </summary>
        public List<int> ConsumerRisIdFilters
        {
            // The setter turns null into an empty list, so readers never get null.
            get => _consumerRisIdFilters;
            set 
            { 
                if(value == null)
                {
                    _consumerRisIdFilters = new List<int>();
                }
                else
                    _consumerRisIdFilters = value; 
            }
        }
        /// <summary>
        /// Активные фильтры по поставщикам.
        /// </summary>
        public List<int> ProvidersRisIdFilters 
        {
            // The setter follows the same rule: null is stored as an empty list.
            get => _providersRisIdFilters;
            set 
            { 
                if(value == null)
                {
                    _providersRisIdFilters = new List<int>();
                }
                else
                    _providersRisIdFilters = value; 
            }
        }


        /// <summary>
        /// Событие, сообщающее о том, что свойство изменилось.
        /// Необходимо для привязки к свойствам визуальных элементах с оповещением.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// <inheritdoc cref="INotifyPropertyChanged.PropertyChanged"/>
        /// </summary>
        /// <param name="propertyName"><inheritdoc cref="INotifyPropertyChanged.PropertyChanged"/></param>
        protected virtual void OnPropertyChanged(string propertyName = "")
        {
            // The event is raised only through this method; the list setters here do not call it.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
