/*
 * Dialog window whose two button handlers end it by setting DialogResult: false on discard, true
 * on apply. The value is what a ShowDialog caller receives.
 */
using System.Windows;

namespace GraphOfSystemDependencies.ApplicationWindows
{
    /// <summary>
    /// Логика взаимодействия для FiltersSelectionWindow.xaml
    /// </summary>
    public partial class FiltersSelectionWindow : Window
    {
        public FiltersSelectionWindow()
        {
            InitializeComponent();
        }

        private void DiscardButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void ApplyButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
