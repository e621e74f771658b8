/*
 * Extends the WPF TabControl with a horizontally scrolling tab strip. After the template is
 * applied, it picks named parts out of it and wires the left and right repeat buttons, an add
 * button and a network tab. Arrow clicks find the tab at the edge of the visible area with
 * GetItemByOffset and pass it to ScrollToItem. ScrollToItem works out a new horizontal offset from
 * the summed widths of the tab containers before that tab, and every selection change brings the
 * selected tab into view the same way. Each scroll change re-evaluates which arrows are shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows.Markup;

namespace TalnoNor.Controls
{
    /// <summary>
    /// The template must supply a ScrollViewer named TabScrollViewerTop, because OnApplyTemplate
    /// subscribes to it directly. Every other named part is looked up with 'as', and its feature is
    /// skipped when the part is absent.
    /// </summary>
    public class ScrollableTabControl : TabControl
    {
        #region Константы и внутренние переменные

        // шаг прокрутки в пикселах
        const int ScrollStep = 25;
             
        // кнопка стрелка влево
        private RepeatButton tabLeftButton;
        // кнопка стрелка вправо
        private RepeatButton tabRightButton;
        // кнопка добавить элемент
        private Button tabAddItemButton;
        // скроллер
        private ScrollViewer tabScrollViewer;
        // верхняя панель табов для получения отступа при прокруте
        private Panel tabPanelTop;
        // последний элемент контрола кнопки добавить новый таб
        private TabItem tabItemAdd;
        // закладка конфигурации сети
        private TabItem tabItemNet;
        //сетка для визуализации бордюра у табов
        private Grid BorderForTabItems;
        // признак доступности кнопки для добавления элемента
        private bool isAddItemEnabled = false;
        #endregion

        #region Dependency Properties

        #region static Constructor
        /// <summary>
        /// статический конструктор 
        /// данный код будет вызван один раз для всех приложения
        /// </summary>
        static ScrollableTabControl()
        {
            // переопределения вывода элемента DefaultStyle
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ScrollableTabControl),
                                                      new FrameworkPropertyMetadata(typeof(ScrollableTabControl)));
        }
        #endregion

        // обязательное свойство для привязки к обработчику добавления таб-итема
       
        public static readonly DependencyProperty AddItemCommandProperty = 
             DependencyProperty.Register("AddItemCommand", 
                                         typeof(ICommand), 
                                         typeof(ScrollableTabControl),
                                         new PropertyMetadata (null)
                                        );

        public static readonly DependencyProperty TabLeftButtonTopStyleProperty =
             DependencyProperty.Register("TabLeftButtonTopStyle",
                                         typeof(Style),
                                         typeof(ScrollableTabControl),
                                         new PropertyMetadata(null)
                                        );
        public static readonly DependencyProperty TabRightButtonTopStyleProperty =
           DependencyProperty.Register("TabRightButtonTopStyle",
                                       typeof(Style),
                                       typeof(ScrollableTabControl),
                                       new PropertyMetadata(null)
                                      );

        #endregion Dependency Properties



        #region Template and tab handlers

        /// <summary>
        /// Событие применения стилей к компоненту TabControl
        /// связывает обработчики для кнопок addItemButton Scrollers и по умолчанию устанавливает видимость закладки "+" - добавить
        /// </summary>
        public override void OnApplyTemplate()
        {
            // базовый код из TabControl
            base.OnApplyTemplate();

            // устанавливаем ассоциации с элементами стилей компонента
            tabLeftButton = GetTemplateChild("TabLeftButtonTop") as RepeatButton;
            // TabItemAdd and TabItemNet are TabItems inside the template, not entries of Items;
            // their IsSelected is bound further down to real tabs so that they show as selected
            // together with them.
            tabItemAdd = GetTemplateChild("TabItemAdd") as TabItem;
            tabItemNet = GetTemplateChild("TabItemNet") as TabItem;
            tabRightButton = GetTemplateChild("TabRightButtonTop") as RepeatButton;
            tabScrollViewer = GetTemplateChild("TabScrollViewerTop") as ScrollViewer;
            // The left and right margins of HeaderPanel enter every offset computed in the arrow
            // handlers and in ScrollToItem.
            tabPanelTop = GetTemplateChild("HeaderPanel") as Panel;
            tabAddItemButton = GetTemplateChild("TabAddItemButton") as Button;
            BorderForTabItems = GetTemplateChild("BorderForTabItem") as Grid;

            // кнопки back / next
            if (tabLeftButton != null) tabLeftButton.Click += tabLeftButton_Click;
            if (tabRightButton != null) tabRightButton.Click += tabRightButton_Click;

            // обработчик клика по закладке add
            if (tabAddItemButton != null)
            {
                tabAddItemButton.Click += tabAddItemButton_Click;
                // Applies a value of IsAddItemEnabled that was set before the template existed,
                // since the setter could not reach the button then.
                tabAddItemButton.Visibility = isAddItemEnabled ? Visibility.Visible : Visibility.Collapsed;
            }

            // обработчик клика по закладке сети
            if (tabItemNet != null)
            {
                // Uses the preview event so this runs before the TabItem's own mouse handling; the
                // handler then decides by itself between selecting the tab and dragging the
                // window.
                tabItemNet.PreviewMouseLeftButtonDown += TabItemNet_PreviewMouseLeftButtonDown;
            }




            // обработчики
            tabScrollViewer.Loaded += (s, e) =>
            {
                // привязка состояния вкладки "Конфиг клиента"
                if (tabItemAdd != null)
                {
                    // Runs inside Loaded so the item containers have been generated; items with no
                    // container yet map to null and are dropped on the next line.
                    var tabItems = this.Items.Cast<object>().Select(item => this.ItemContainerGenerator.ContainerFromItem(item) as TabItem).ToList();
                    // The real tab is found by its Name, so the binding is set only if a generated
                    // tab named TabItemAddClient1 is among the items.
                    var itemTab = tabItems.Where(ti => ti != null).FirstOrDefault(item => item.Name.Equals("TabItemAddClient1"));
                    if (itemTab != null)
                    {
                        Binding selectedBinding = new Binding("IsSelected"); selectedBinding.Source = itemTab;
                        // With Source set to the real tab, the template's TabItemAdd follows that
                        // tab's IsSelected.
                        tabItemAdd.SetBinding(TabItem.IsSelectedProperty, selectedBinding);
                    }

                }

                // привязка состояния вкладки "Конфиг сети"
                if (tabItemNet != null)
                {
                    var tabItems = this.Items.Cast<object>().Select(item => this.ItemContainerGenerator.ContainerFromItem(item) as TabItem).ToList();
                    var itemTab = tabItems.Where(ti => ti != null).FirstOrDefault(item => item.Name.Equals("TabItemNetwork"));
                    if (itemTab != null)
                    {
                        Binding selectedBinding = new Binding("IsSelected"); selectedBinding.Source = itemTab;
                        tabItemNet.SetBinding(TabItem.IsSelectedProperty, selectedBinding);
                    }
                }

                // Sets the first arrow visibility once the viewer is loaded; after that,
                // ScrollChanged keeps it current.
                UpdateScrollButtonsAvailability();
                };



            // ScrollChanged also fires on extent and viewport changes, so the arrows update when
            // tabs are added or the control is resized, not only on scrolling.
            tabScrollViewer.ScrollChanged += (s, e) => UpdateScrollButtonsAvailability();
            // The template can be applied more than once, so the handler is taken off first.
            SelectionChanged -= ScrollableTabControl_SelectionChanged;
            SelectionChanged += ScrollableTabControl_SelectionChanged;
            
        }
        
        private void ScrollableTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any selection change, whether from a click or from code, scrolls the selected tab
            // into view.
            ScrollToSelectedItem();
        }

        private void TabItemNet_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {


            // Marking the event handled keeps the TabItem from selecting itself on mouse down, so
            // selection happens below only when the window did not move.
            e.Handled = true;
            TabItem tabItem = sender as TabItem;
            if (tabItem != null)
            {
                double scrollOffset = tabScrollViewer.HorizontalOffset;


                // The window position before the drag; comparing it afterwards tells a plain click
                // from a drag.
                double left = Application.Current.MainWindow.Left, top = Application.Current.MainWindow.Top;
                // DragMove returns only after the mouse button is released, so the position check
                // below sees where the window ended up.
                if (e.LeftButton == MouseButtonState.Pressed)
                {

                    // двигаем окно
                    Application.Current.MainWindow.DragMove();
                    

                }

                // признак клика: окно не сдвинулось
                if (left == Application.Current.MainWindow.Left && top == Application.Current.MainWindow.Top) tabItem.IsSelected = true;

                // Puts back the offset saved before the drag, undoing any scroll that the drag or
                // the selection caused.
                tabScrollViewer.ScrollToHorizontalOffset(scrollOffset);

                
            }



        }

        /// <summary>
        /// Searches the visual tree below parent depth-first for the first element of type T, also
        /// matching childName when one is given, and returns null if nothing matches or parent is
        /// null. Only children that are not of type T are searched into. Example: a Button named Ok
        /// inside a Button named Cancel is not found when looking for Ok.
        /// </summary>
        public static T FindChild<T>(DependencyObject parent, string childName)
                                 where T : DependencyObject
        {
            if (parent == null) return null;

            T foundChild = null;

            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);

                T typedChild = child as T;
                if (typedChild == null)
                {
                    foundChild = FindChild<T>(child, childName);
                    if (foundChild != null) break;
                }
                else if (!string.IsNullOrEmpty(childName))
                {
                    var frameworkElement = child as FrameworkElement;
                    if (frameworkElement != null && frameworkElement.Name == childName)
                    {
                        foundChild = typedChild;
                        break;
                    }
                }
                else
                {
                    foundChild = typedChild;
                    break;
                }
            }
            return foundChild;
        }

        #endregion Template and tab handlers



        #region Properties

        /// <summary>
        /// доступность кнопки добавить
        /// </summary>
        public bool IsAddItemEnabled
        {
            get
            {
                return isAddItemEnabled;
            }

            set
            {
                // Before the template is applied the button is null, and the value waits in the
                // field until OnApplyTemplate applies it.
                isAddItemEnabled = value;
                if (tabAddItemButton != null) tabAddItemButton.Visibility = isAddItemEnabled ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// команда для привязки AddItemCommand из xaml
        /// </summary>
        public ICommand AddItemCommand
        {
            get { return (ICommand)GetValue(AddItemCommandProperty); }
            set { SetValue(AddItemCommandProperty, value); }
        }




        void tabAddItemButton_Click(object sender, RoutedEventArgs e)
        {
            // The command runs with a null parameter, and only when CanExecute(null) allows it;
            // with no command bound, the click does nothing.
            if (AddItemCommand != null && AddItemCommand.CanExecute(null)) AddItemCommand.Execute(null);
        }


        [Description("Установить или получить стиль для левой кнопки скрола")]
        [Category("ScrollButton")]
        public Style TabLeftButtonTopStyle
        {
            get { return (Style)GetValue(TabLeftButtonTopStyleProperty); }
            set { SetValue(TabLeftButtonTopStyleProperty, value); }
        }

        [Description("Установить или получить стиль для правой кнопки скрола")]
        [Category("ScrollButton")]
        public Style TabRightButtonTopStyle
        {
            get { return (Style)GetValue(TabRightButtonTopStyleProperty); }
            set { SetValue(TabRightButtonTopStyleProperty, value); }
        }

        #endregion Properties

        #region Обработчики событий для кликов по кнопкам, обновления доступности кнопок

        /// <summary>
        /// обработчик нажатия правой стрелки
        /// </summary>
        private void tabRightButton_Click(object sender, RoutedEventArgs e)
        {
            if (tabScrollViewer != null && tabPanelTop != null)
            {
                // The probe point is one pixel past the right edge of the visible area, capped at
                // the extent, so the tab found is the one cut by or just past that edge. Example:
                // offset 100, viewport 300 and margin 10 give 411, which stays 411 with an extent
                // of 500.
                double offset = Math.Min(tabScrollViewer.HorizontalOffset + tabScrollViewer.ViewportWidth + tabPanelTop.Margin.Left + 1, tabScrollViewer.ExtentWidth);

                TabItem nextTab = GetItemByOffset(offset);

                ScrollToItem(nextTab);
            }
        }

        /// <summary>
        /// обработчик нажатия левой стрелки
        /// </summary>
        private void tabLeftButton_Click(object sender, RoutedEventArgs e)
        {
            if (tabScrollViewer != null)
            {
                // The probe point is the left edge of the visible area less the panel margin,
                // floored at 0, so the tab found is the one cut off at the left. Example: offset
                // 150 with margin 10 gives 140.
                double offset = Math.Max(tabScrollViewer.HorizontalOffset - tabPanelTop.Margin.Left, 0);

                TabItem nextTab = GetItemByOffset(offset);

                ScrollToItem(nextTab);
            }
        }

        /// <summary>
        /// обновить доступность кнопок скрола
        /// устанавливает видимость кнопок скроллинга табов
        /// </summary>
        /// <param name="horizontalOffset">смещение относительно 0</param>
        private void UpdateScrollButtonsAvailability(double? horizontalOffset = null) 
        {
            if (tabScrollViewer == null) return;

            // Both calls in this class pass no argument, so the viewer's current offset is used.
            double tabOffset = horizontalOffset ?? tabScrollViewer.HorizontalOffset;
            tabOffset = Math.Max(tabOffset, 0);

            double tabScrollWidth = tabScrollViewer.ScrollableWidth;
            tabScrollWidth = Math.Max(tabScrollWidth, 0);

            //кнопка left
            if (tabLeftButton != null)
            {
                tabLeftButton.Visibility = tabScrollWidth == 0 ? Visibility.Collapsed : Visibility.Visible;
                // This assignment sets the final state: the left arrow shows only while the strip
                // is scrolled past its start, and with nothing to scroll the offset is 0, so the
                // arrow stays collapsed.
                tabLeftButton.Visibility = (tabOffset > 0) ? Visibility.Visible : Visibility.Collapsed;
            }


            //кнопка right
            if (tabRightButton != null)
            {
                tabRightButton.Visibility = tabScrollWidth == 0 ? Visibility.Collapsed : Visibility.Visible;
                // The right arrow shows while the offset is short of ScrollableWidth; at the end,
                // or when ScrollableWidth is 0, the two are equal and it collapses.
                tabRightButton.Visibility = (tabOffset < tabScrollWidth) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// найти необходимый Таб и подвинуть его в видимую область
        /// </summary>
        private void ScrollToSelectedItem()
        {
            // выбираем закладку
            TabItem item_to_scroll = ItemContainerGenerator.ContainerFromItem(SelectedItem) as TabItem;
            // Without a generated container for the selection, or without a viewer, there is
            // nothing to scroll.
            if (item_to_scroll == null || tabScrollViewer == null) return;


            // состояние доступности таба -
            if (item_to_scroll.ActualWidth == 0 && !item_to_scroll.IsLoaded)
            {
                // The handler takes itself off, so each wait scrolls once.
                RoutedEventHandler onLoaded = null;
                // The retry calls ScrollToSelectedItem again instead of scrolling item_to_scroll,
                // so if the selection changed in the meantime, the current selection is used.
                onLoaded = (s, e) => { item_to_scroll.Loaded -= onLoaded; ScrollToSelectedItem(); };
                item_to_scroll.Loaded += onLoaded;

                return;
            }

            else ScrollToItem(item_to_scroll);
        }

        /// <summary>
        /// скроллирование до указанного элемента
        /// </summary>
        /// <param name="tabItem">Tab</param>
        private void ScrollToItem(TabItem tabItem)
        {

            // Width is the explicitly set width, not ActualWidth; it is NaN by default, and NaN is
            // not equal to 0, so only a tab explicitly given Width 0 is skipped.
            if (tabItem.Width == 0) return;

            // все закладки
            IEnumerable<TabItem> items_for_all = Items.Cast<object>().Select(item => ItemContainerGenerator.ContainerFromItem(item) as TabItem);

            // закладки до выбранной закладки, не включая ее
            var items_before = items_for_all.Where(ti => ti != null).TakeWhile(ti => ti != tabItem).ToList();

            // считаем длину всех закладок до текущей закладки
            double width_before = items_before.Sum(ti => ti.ActualWidth);

            // прокручиваем диалог до виджита

            // если текущая ширина первых видимых закладок смещения + ширина текущей закладки
            // больше чем ключевая ширина диалога + прокрученное смешения,
            // то прокручиваем диалог так, чтобы текущая закладка была
            // справой видимой закладкой
            if (width_before + tabItem.ActualWidth > tabScrollViewer.HorizontalOffset + tabScrollViewer.ViewportWidth)
            {
                // Gives the offset that puts the tab's right edge at the viewport's right edge.
                // Example: 400 before the tab, a tab 100 wide and a viewport of 300 give 200.
                double offset = width_before + tabItem.ActualWidth - tabScrollViewer.ViewportWidth;


                // маргины
                double difMargin = !(items_before.Any(ti => ti.IsSelected) || tabItem.IsSelected) ? (tabPanelTop.Margin.Left + tabPanelTop.Margin.Right) : 0;
                // When neither an earlier tab nor this tab is selected, both panel margins are
                // added on top of the left margin. Example with margins 5 and 5: 200 becomes 215,
                // or 205 if one of those tabs is selected.
                offset = offset + difMargin + tabPanelTop.Margin.Left;

                tabScrollViewer.ScrollToHorizontalOffset(offset);
            }

            // если ширина закладок до текущей меньше смещения прокрутки,
            // то прокручиваем так, чтобы текущая закладка была левой видимой
            else if (width_before < tabScrollViewer.HorizontalOffset)
            {
                // Puts the tab's left edge at the viewport's left edge. Example: 100 before the
                // tab with an offset of 150 scrolls back to 100. A tab already fully in view
                // matches neither branch, and nothing scrolls.
                double offset = width_before;

                var difMargin = (items_before.Any(ti => ti.IsSelected)) ? (tabPanelTop.Margin.Left + tabPanelTop.Margin.Right) : 0;
                // When an earlier tab is selected, the offset moves back by both margins, so the
                // example gives 90 with margins 5 and 5.
                offset -= difMargin;


                tabScrollViewer.ScrollToHorizontalOffset(offset);
            }
        }

        #endregion Обработчики событий для кликов по кнопкам, обновления доступности кнопок

        #region Helpers
        /// <summary>
        /// Gets the TabItem by offset.
        /// </summary>
        /// <param name="offset">Offset.</param>
        /// <returns></returns>
        private TabItem GetItemByOffset(double offset)
        {
            // Containers are taken in item order, and the list is built once for both the loop and
            // the fallback.
            IEnumerable<TabItem> items_for_all = Items.Cast<object>().Select(item => ItemContainerGenerator.ContainerFromItem(item) as TabItem).ToList();

            double width = 0;

            foreach (var item in items_for_all)
            {
                // Returns the first tab whose right edge reaches offset. Example: widths 100, 120
                // and 80 with offset 230 give running edges 100 and 220, which fall short, then
                // 300, which does not, so the third tab is returned.
                if (width + item.ActualWidth >= offset) return item;

                width += item.ActualWidth;
            }

            // An offset past every tab yields the last tab; with no items the result is null.
            return items_for_all.LastOrDefault();
        }
        #endregion
    }






}
