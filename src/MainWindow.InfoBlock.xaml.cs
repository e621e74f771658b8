/*
 * Shows a status panel on one of nine tabs of the main window in place of that tab's progress
 * animation. The panel carries a message, an icon, a background colour and at most one extra
 * action button. The single method hands all its work to the window's UI thread through
 * Dispatcher.Invoke, so callers on worker threads can use it. It then picks the tab's group of
 * named controls by comparing the passed TabItem with each tab field in turn. Every tab block runs
 * the same steps in the same order: set the text, hide the progress grid, reveal the info grid,
 * apply the alignment, choose the icon and background, then set the visibility of the extra
 * buttons.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Management;

namespace TalnoNor
{
    /// <summary>
    /// Логика взаимодействия для MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        //*---------------------------------------------------------------------*
        //|                          МЕТОДЫ ОКНА                                |
        //*---------------------------------------------------------------------*
        #region Для InfoBlock
        private void ViewInfoBlock(String message, TabItem tabItem, InfoBlockIcon infoBlockIcon, HorizontalAlignment infoBlockHorizontalAligment, InfoBlockAdditionalButton additionalButton)
        {
            // The whole dispatch sits inside this try. An exception thrown by Invoke, or by the UI
            // code the delegate runs, lands in the catch below and is dropped there. The caller
            // then returns normally and gets no signal about whether the panel was actually
            // updated.
            try
            {
                // Dispatcher.Invoke runs the delegate synchronously on the thread that owns the
                // window and blocks the caller until it finishes. WPF controls may only be touched
                // from their owner thread, so background checks can call this method directly.
                // When the caller is already on the UI thread, the delegate simply runs inline.
                this.Dispatcher.Invoke(new Action(
                delegate ()
                {
                    // A single holder for the looked-up icon resource, reused by whichever tab
                    // branch runs. It starts as null, so a lookup that finds nothing leaves the
                    // icon control's current content in place.
                    object icon = null;
                    // Tabs are matched by reference against the window's TabItem fields, one after
                    // another, and the first match wins. A tabItem equal to none of the nine,
                    // including null, falls through every branch, and the call changes nothing on
                    // screen.
                    if (tabItem == TabItemComp)
                    {
                        // The text is replaced first and without any condition, so a new message
                        // overwrites the old one even when the info grid is already showing from
                        // an earlier call.
                        TextBlockInfoBlock_PC.Text = message;

                        //Скрыть гридной анимации и показать InfoBlock
                        if (GridCheckProgress_PC.Visibility == Visibility.Visible)
                        {
                            // The grid is set to Hidden rather than Collapsed, so the progress
                            // grid keeps its layout space. The info block therefore takes its
                            // place without the surrounding layout shifting.
                            GridCheckProgress_PC.Visibility = Visibility.Hidden;
                        }
                        // Only a Collapsed grid is switched on. A grid that is already Visible
                        // needs nothing. A grid set to Hidden elsewhere stays hidden, so the new
                        // message is written but not seen until other code reveals that grid.
                        if (GridInfoBlock_PC.Visibility == Visibility.Collapsed)
                        {
                            // Both visibility changes happen inside the same dispatched call, so
                            // the progress animation and the info block swap together at the next
                            // render.
                            GridInfoBlock_PC.Visibility = Visibility.Visible;
                        }

                        //Выравнивание InfoBlock'а
                        GridInfoBlock_PC.HorizontalAlignment = infoBlockHorizontalAligment;

                        //Отрисовка иконки InfoBlock и задник InfoBlock'а
                        switch (infoBlockIcon)
                        {
                            // This switch pairs a resource key with a background. Acept and Info
                            // share one background string, and WarningRed and WarningOrange share
                            // another, so the two warnings differ on screen only by their icon. A
                            // value outside these four cases leaves both the icon and the
                            // background untouched.
                            case InfoBlockIcon.Acept:
                                // TryFindResource searches this element, its parents and then the
                                // application resources. It returns null instead of throwing when
                                // the key is not defined anywhere.
                                icon = TryFindResource("PathCircleAceptGeometry");
                                // The null guard keeps the previous icon rather than blanking the
                                // content when the key is missing. The background below is still
                                // applied either way.
                                if (icon != null)
                                {
                                    // The found object itself becomes the content of the tab's
                                    // icon control. No other property of that control is set here.
                                    IconInfoBlock_PC.Content = icon;
                                }
                                // A new brush is built from the colour string on every call.
                                // ColorConverter reads the #AARRGGBB form and returns an object,
                                // which is why the explicit Color cast is needed before the brush
                                // can be constructed.
                                BorderInfoBlock_PC.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#11FFFFFF"));
                                break;

                            // Info follows the same path as Acept and differs only in the resource
                            // key it looks up. It uses the same background string.
                            case InfoBlockIcon.Info:
                                icon = TryFindResource("PathCircleInfoGeometry");
                                if (icon != null)
                                {
                                    IconInfoBlock_PC.Content = icon;
                                }
                                // This is the same background as the Acept case, so switching
                                // between Acept and Info changes only the icon.
                                BorderInfoBlock_PC.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#11FFFFFF"));
                                break;

                            // The warning cases switch the border to the second colour string.
                            // That colour stays in place across later calls until another icon
                            // value sets the background again.
                            case InfoBlockIcon.WarningRed:
                                icon = TryFindResource("AlarmIcon_Red");
                                if (icon != null)
                                {
                                    IconInfoBlock_PC.Content = icon;
                                }
                                // The same warning background string appears in every tab's
                                // WarningRed and WarningOrange cases. Changing the warning colour
                                // therefore means editing all eighteen occurrences.
                                BorderInfoBlock_PC.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF741010"));
                                break;

                            // WarningOrange reuses the WarningRed background, so only the
                            // looked-up AlarmIcon_Orange resource sets it apart from the red
                            // warning.
                            case InfoBlockIcon.WarningOrange:
                                icon = TryFindResource("AlarmIcon_Orange");
                                if (icon != null)
                                {
                                    IconInfoBlock_PC.Content = icon;
                                }
                                // If AlarmIcon_Orange is missing, the panel keeps whatever icon
                                // was shown before but still takes the warning background.
                                BorderInfoBlock_PC.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF741010"));
                                break;
                        }

                        //Дополнительные кнопки для InfoBlock
                        switch (additionalButton)
                        {
                            // Every case of this switch sets all three controls, so each call
                            // fully decides which action is offered. Nothing depends on what an
                            // earlier call left visible. ReportView shows the separator line and
                            // the report button and hides the repair button.
                            case InfoBlockAdditionalButton.ReportView:
                                BorderLineInfoBlock_PC.Visibility = Visibility.Visible;
                                ButtonReportViewInfoBlock_PC.Visibility = Visibility.Visible;
                                ButtonRepairInfoBlock_PC.Visibility = Visibility.Hidden;
                                break;

                            // RepairClient mirrors ReportView: the separator is on, the report
                            // button is hidden and the repair button is shown. After any matched
                            // case, at most one of the two buttons is visible.
                            case InfoBlockAdditionalButton.RepairClient:
                                BorderLineInfoBlock_PC.Visibility = Visibility.Visible;
                                ButtonReportViewInfoBlock_PC.Visibility = Visibility.Hidden;
                                ButtonRepairInfoBlock_PC.Visibility = Visibility.Visible;
                                break;

                            // The Collapsed option sets Hidden on all three controls, not
                            // Collapsed. Their space in the panel's layout stays reserved even
                            // though nothing is drawn there.
                            case InfoBlockAdditionalButton.Collapsed:
                                // The separator line is only shown together with one of the
                                // buttons. Hiding it here keeps the panel free of a stray divider
                                // when no action is offered.
                                BorderLineInfoBlock_PC.Visibility = Visibility.Hidden;
                                ButtonReportViewInfoBlock_PC.Visibility = Visibility.Hidden;
                                ButtonRepairInfoBlock_PC.Visibility = Visibility.Hidden;
                                break;
                        }
                    }

                    else if (tabItem == TabItemWot)
                    {
                        // Worked example: a call with TabItemWot, WarningRed,
                        // HorizontalAlignment.Center and RepairClient does the following. It sets
                        // this text, hides GridCheckProgress_WOT if it is visible and shows
                        // GridInfoBlock_WOT if it is collapsed. It centres the grid and puts
                        // AlarmIcon_Red into IconInfoBlock_WOT. It paints BorderInfoBlock_WOT with
                        // the warning colour, shows the separator and repair button, and hides the
                        // report button.
                        TextBlockInfoBlock_WOT.Text = message;

                        //Скрыть гридной анимации и показать InfoBlock
                        if (GridCheckProgress_WOT.Visibility == Visibility.Visible)
                        {
                            // The progress grid is hidden only when it is currently Visible. A
                            // progress grid that is already Hidden or Collapsed is left in that
                            // state.
                            GridCheckProgress_WOT.Visibility = Visibility.Hidden;
                        }
                        // As on the other tabs, only a Collapsed info grid is made Visible here.
                        if (GridInfoBlock_WOT.Visibility == Visibility.Collapsed)
                        {
                            GridInfoBlock_WOT.Visibility = Visibility.Visible;
                        }

                        //Выравнивание InfoBlock'а
                        GridInfoBlock_WOT.HorizontalAlignment = infoBlockHorizontalAligment;

                        //Отрисовка иконки InfoBlock и задник InfoBlock'а
                        switch (infoBlockIcon)
                        {
                            // The Wot icon switch uses the same four resource keys and two
                            // background strings as the Comp tab. Only the target controls,
                            // suffixed _WOT, differ.
                            case InfoBlockIcon.Acept:
                                icon = TryFindResource("PathCircleAceptGeometry");
                                if (icon != null)
                                {
                                    IconInfoBlock_WOT.Content = icon;
                                }
                                // The background brush goes on BorderInfoBlock_WOT, while the icon
                                // goes on IconInfoBlock_WOT. The two are separate controls, so a
                                // missing icon resource never stops the colour change.
                                BorderInfoBlock_WOT.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#11FFFFFF"));
                                break;
                            case InfoBlockIcon.Info:
                                icon = TryFindResource("PathCircleInfoGeometry");
                                if (icon != null)
                                {
                                    IconInfoBlock_WOT.Content = icon;
                                }
                                BorderInfoBlock_WOT.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#11FFFFFF"));
                                break;
                            // A red warning on this tab replaces whatever icon a previous Acept or
                            // Info call set, provided the AlarmIcon_Red key resolves.
                            case InfoBlockIcon.WarningRed:
                                icon = TryFindResource("AlarmIcon_Red");
                                if (icon != null)
                                {
                                    IconInfoBlock_WOT.Content = icon;
                                }
                                BorderInfoBlock_WOT.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF741010"));
                                break;
                            // The orange warning lookup follows the same null rule: if the key is
                            // not found, the previous icon stays.
                            case InfoBlockIcon.WarningOrange:
                                icon = TryFindResource("AlarmIcon_Orange");
                                if (icon != null)
                                {
                                    IconInfoBlock_WOT.Content = icon;
                                }
                                BorderInfoBlock_WOT.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF741010"));
                                break;
                        }

                        //Дополнительные кнопки для InfoBlock
                        switch (additionalButton)
                        {
                            // The _WOT button group follows the same three-state pattern: report
                            // view, repair, or none. Exactly one of the three cases runs per call.
                            case InfoBlockAdditionalButton.ReportView:
                                BorderLineInfoBlock_WOT.Visibility = Visibility.Visible;
                                ButtonReportViewInfoBlock_WOT.Visibility = Visibility.Visible;
                                ButtonRepairInfoBlock_WOT.Visibility = Visibility.Hidden;
                                break;

                            case InfoBlockAdditionalButton.RepairClient:
                                BorderLineInfoBlock_WOT.Visibility = Visibility.Visible;
                                ButtonReportViewInfoBlock_WOT.Visibility = Visibility.Hidden;
                                ButtonRepairInfoBlock_WOT.Visibility = Visibility.Visible;
                                break;

                            // All three _WOT controls become Hidden. A later ReportView or
                            // RepairClient call brings back the separator and one button.
                            case InfoBlockAdditionalButton.Collapsed:
                                BorderLineInfoBlock_WOT.Visibility = Visibility.Hidden;
                                ButtonReportViewInfoBlock_WOT.Visibility = Visibility.Hidden;
                                ButtonRepairInfoBlock_WOT.Visibility = Visibility.Hidden;
                                break;
                        }
                    }

                    else if (tabItem == TabItemWoWs)
                    {

                        // The WoWs branch applies the same sequence to the _WOWS controls. A
                        // change to one tab's behaviour has to be repeated in each of the nine
                        // blocks to keep the tabs alike.
                        TextBlockInfoBlock_WOWS.Text = message;

                        //Скрыть гридной анимации и показать InfoBlock
                        if (GridCheckProgress_WOWS.Visibility == Visibility.Visible)
                        {
                            // Hiding the _WOWS progress grid first means the animation is gone
                            // before the info grid is considered, though both changes render
                            // together.
                            GridCheckProgress_WOWS.Visibility = Visibility.Hidden;
                        }
                        if (GridInfoBlock_WOWS.Visibility == Visibility.Collapsed)
                        {
                            // If GridInfoBlock_WOWS was Hidden rather than Collapsed, it is not
                            // shown, yet its text, icon and buttons below are still updated.
                            GridInfoBlock_WOWS.Visibility = Visibility.Visible;
                        }

                        //Выравнивание InfoBlock'а
                        GridInfoBlock_WOWS.HorizontalAlignment = infoBlockHorizontalAligment;

                        //Отрисовка иконки InfoBlock и задник InfoBlock'а
                        switch (infoBlockIcon)
                        {
                            // Acept on this tab looks up PathCircleAceptGeometry, the same key the
                            // other tabs use. Every tab therefore shows the same resource for a
                            // given icon value.
                            case InfoBlockIcon.Acept:
                                icon = TryFindResource("PathCircleAceptGeometry");
                                if (icon != null)
                                {
                                    IconInfoBlock_WOWS.Content = icon;
                                }
                                // The background string here matches the Info case, so the success
                                // and information styles share one colour on every tab.
                                BorderInfoBlock_WOWS.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#11FFFFFF"));
                                break;
                            case InfoBlockIcon.Info:
                                icon = TryFindResource("PathCircleInfoGeometry");
                                if (icon != null)
                                {
                                    IconInfoBlock_WOWS.Content = icon;
                                }
                                BorderInfoBlock_WOWS.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#11FFFFFF"));
                                break;
                            // WarningRed writes into IconInfoBlock_WOWS and paints
                            // BorderInfoBlock_WOWS. The alignment set above is not affected by the
                            // icon choice.
                            case InfoBlockIcon.WarningRed:
                                icon = TryFindResource("AlarmIcon_Red");
                                if (icon != null)
                                {
                                    IconInfoBlock_WOWS.Content = icon;
                                }
                                BorderInfoBlock_WOWS.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF741010"));
                                break;
                            // The orange case writes to the same two _WOWS controls as the red
                            // case. Only the resource key differs.
                            case InfoBlockIcon.WarningOrange:
                                icon = TryFindResource("AlarmIcon_Orange");
                                if (icon != null)
                                {
                                    IconInfoBlock_WOWS.Content = icon;
                                }
                                BorderInfoBlock_WOWS.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF741010"));
                                break;
                        }

                        //Дополнительные кнопки для InfoBlock
                        switch (additionalButton)
                        {
                            // ReportView here makes ButtonReportViewInfoBlock_WOWS visible and
                            // hides ButtonRepairInfoBlock_WOWS, so switching from a repair prompt
                            // to a report prompt needs only this one call.
                            case InfoBlockAdditionalButton.ReportView:
                                BorderLineInfoBlock_WOWS.Visibility = Visibility.Visible;
                                ButtonReportViewInfoBlock_WOWS.Visibility = Visibility.Visible;
                                ButtonRepairInfoBlock_WOWS.Visibility = Visibility.Hidden;
                                break;

                            case InfoBlockAdditionalButton.RepairClient:
                                BorderLineInfoBlock_WOWS.Visibility = Visibility.Visible;
                                ButtonReportViewInfoBlock_WOWS.Visibility = Visibility.Hidden;
                                ButtonRepairInfoBlock_WOWS.Visibility = Visibility.Visible;
                                break;

                            // With Collapsed, the _WOWS panel shows only text and icon; the
                            // separator and both buttons are hidden.
                            case InfoBlockAdditionalButton.Collapsed:
                                BorderLineInfoBlock_WOWS.Visibility = Visibility.Hidden;
                                ButtonReportViewInfoBlock_WOWS.Visibility = Visibility.Hidden;
                                ButtonRepairInfoBlock_WOWS.Visibility = Visibility.Hidden;
                                break;
                        }
                    }

                    else if (tabItem == TabItemWoWp)
                    {
                        // The WoWp branch repeats the same steps on the _WOWP controls. It runs
                        // only when tabItem is the TabItemWoWp instance itself.
                        TextBlockInfoBlock_WOWP.Text = message;

                        //Скрыть гридной анимации и показать InfoBlock
                        if (GridCheckProgress_WOWP.Visibility == Visibility.Visible)
                        {
                            // The _WOWP progress grid ends up Hidden after any matched call. Later
                            // code that restarts the animation has to set it back to Visible
                            // itself.
                            GridCheckProgress_WOWP.Visibility = Visibility.Hidden;
                        }
                        if (GridInfoBlock_WOWP.Visibility == Visibility.Collapsed)
                        {
                            // This branch shows the _WOWP info grid only from Collapsed, the state
                            // the check expects it to start in before the first message.
                            GridInfoBlock_WOWP.Visibility = Visibility.Visible;
                        }

                        //Выравнивание InfoBlock'а
                        GridInfoBlock_WOWP.HorizontalAlignment = infoBlockHorizontalAligment;

                        //Отрисовка иконки InfoBlock и задник InfoBlock'а
                        switch (infoBlockIcon)
                        {
                            // The icon and background choices for _WOWP follow the shared table:
                            // Acept and Info get the first colour string, and the two warnings get
                            // the second.
                            case InfoBlockIcon.Acept:
                                icon = TryFindResource("PathCircleAceptGeometry");
                                if (icon != null)
                                {
                                    IconInfoBlock_WOWP.Content = icon;
                                }
                                BorderInfoBlock_WOWP.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#11FFFFFF"));
                                break;
                            case InfoBlockIcon.Info:
                                icon = TryFindResource("PathCircleInfoGeometry");
                                if (icon != null)
                                {
                                    IconInfoBlock_WOWP.Content = icon;
                                }
                                BorderInfoBlock_WOWP.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#11FFFFFF"));
                                break;
                            // If AlarmIcon_Red resolves, it replaces the _WOWP icon. The border
                            // colour changes whether or not the lookup succeeded.
                            case InfoBlockIcon.WarningRed:
                                icon = TryFindResource("AlarmIcon_Red");
                                if (icon != null)
                                {
                                    IconInfoBlock_WOWP.Content = icon;
                                }
                                BorderInfoBlock_WOWP.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF741010"));
                                break;
                            case InfoBlockIcon.WarningOrange:
                                icon = TryFindResource("AlarmIcon_Orange");
                                if (icon != null)
                                {
                                    IconInfoBlock_WOWP.Content = icon;
                                }
                                // The WarningOrange background on _WOWP is the same string as
                                // WarningRed. Only IconInfoBlock_WOWP shows which warning it is.
                                BorderInfoBlock_WOWP.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF741010"));
                                break;
                        }

                        //Дополнительные кнопки для InfoBlock
                        switch (additionalButton)
                        {
                            // The report option is shown and the repair option hidden on _WOWP.
                            // The separator is visible because one button is present.
                            case InfoBlockAdditionalButton.ReportView:
                                BorderLineInfoBlock_WOWP.Visibility = Visibility.Visible;
                                ButtonReportViewInfoBlock_WOWP.Visibility = Visibility.Visible;
                                ButtonRepairInfoBlock_WOWP.Visibility = Visibility.Hidden;
                                break;

                            case InfoBlockAdditionalButton.RepairClient:
                                BorderLineInfoBlock_WOWP.Visibility = Visibility.Visible;
                                ButtonReportViewInfoBlock_WOWP.Visibility = Visibility.Hidden;
                                ButtonRepairInfoBlock_WOWP.Visibility = Visibility.Visible;
                                break;

                            // Collapsed hides the separator and both _WOWP buttons at once, so no
                            // partial button state survives a plain message.
                            case InfoBlockAdditionalButton.Collapsed:
                                BorderLineInfoBlock_WOWP.Visibility = Visibility.Hidden;
                                ButtonReportViewInfoBlock_WOWP.Visibility = Visibility.Hidden;
                                ButtonRepairInfoBlock_WOWP.Visibility = Visibility.Hidden;
                                break;
                        }
                    }

                    else if (tabItem == TabItemTWA)
                    {
                        // The TWA branch applies the same sequence to the _TWA controls. The
                        // message text is set before any visibility is checked.
                        TextBlockInfoBlock_TWA.Text = message;

                        //Скрыть гридной анимации и показать InfoBlock
                        if (GridCheckProgress_TWA.Visibility == Visibility.Visible)
                        {
                            // Hidden is used for GridCheckProgress_TWA, as on every tab, so the
                            // progress area's space is kept while the info block is shown.
                            GridCheckProgress_TWA.Visibility = Visibility.Hidden;
                        }
                        if (GridInfoBlock_TWA.Visibility == Visibility.Collapsed)
                        {
                            // GridInfoBlock_TWA becomes Visible only from Collapsed, so repeated
                            // calls while it is shown change only its content.
                            GridInfoBlock_TWA.Visibility = Visibility.Visible;
                        }

                        //Выравнивание InfoBlock'а
                        GridInfoBlock_TWA.HorizontalAlignment = infoBlockHorizontalAligment;

                        //Отрисовка иконки InfoBlock и задник InfoBlock'а
                        switch (infoBlockIcon)
                        {
                            // TWA uses the same Acept resource key. If that key is defined nowhere
                            // reachable from the window, the icon control keeps its earlier
                            // content.
                            case InfoBlockIcon.Acept:
                                icon = TryFindResource("PathCircleAceptGeometry");
                                if (icon != null)
                                {
                                    IconInfoBlock_TWA.Content = icon;
                                }
                                BorderInfoBlock_TWA.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#11FFFFFF"));
                                break;
                            case InfoBlockIcon.Info:
                                icon = TryFindResource("PathCircleInfoGeometry");
                                if (icon != null)
                                {
                                    IconInfoBlock_TWA.Content = icon;
                                }
                                BorderInfoBlock_TWA.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#11FFFFFF"));
                                break;
                            // A red warning on TWA sets the alarm icon and the warning background
                            // in one case, so the two never mismatch within a single call.
                            case InfoBlockIcon.WarningRed:
                                icon = TryFindResource("AlarmIcon_Red");
                                if (icon != null)
                                {
                                    IconInfoBlock_TWA.Content = icon;
                                }
                                BorderInfoBlock_TWA.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF741010"));
                                break;
                            case InfoBlockIcon.WarningOrange:
                                icon = TryFindResource("AlarmIcon_Orange");
                                if (icon != null)
                                {
                                    IconInfoBlock_TWA.Content = icon;
                                }
                                // BorderInfoBlock_TWA receives a freshly parsed brush here. The
                                // warning colour is the same for red and orange.
                                BorderInfoBlock_TWA.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF741010"));
                                break;
                        }

                        //Дополнительные кнопки для InfoBlock
                        switch (additionalButton)
                        {
                            // ReportView on TWA shows the separator and the report button. The
                            // repair button is hidden even if a previous call showed it.
                            case InfoBlockAdditionalButton.ReportView:
                                BorderLineInfoBlock_TWA.Visibility = Visibility.Visible;
                                ButtonReportViewInfoBlock_TWA.Visibility = Visibility.Visible;
                                ButtonRepairInfoBlock_TWA.Visibility = Visibility.Hidden;
                                break;

                            case InfoBlockAdditionalButton.RepairClient:
                                BorderLineInfoBlock_TWA.Visibility = Visibility.Visible;
                                ButtonReportViewInfoBlock_TWA.Visibility = Visibility.Hidden;
                                ButtonRepairInfoBlock_TWA.Visibility = Visibility.Visible;
                                break;

                            // The none option on TWA hides all three controls without collapsing
                            // them, so the panel's width does not change between calls.
                            case InfoBlockAdditionalButton.Collapsed:
                                BorderLineInfoBlock_TWA.Visibility = Visibility.Hidden;
                                ButtonReportViewInfoBlock_TWA.Visibility = Visibility.Hidden;
                                ButtonRepairInfoBlock_TWA.Visibility = Visibility.Hidden;
                                break;
                        }
                    }

                    else if (tabItem == TabItemCLBR)
                    {
                        // The CLBR branch repeats the same steps on the _CLBR controls, keeping
                        // its own separate text, grids, icon, border and buttons.
                        TextBlockInfoBlock_CLBR.Text = message;

                        //Скрыть гридной анимации и показать InfoBlock
                        if (GridCheckProgress_CLBR.Visibility == Visibility.Visible)
                        {
                            // The CLBR progress grid is hidden only if it was Visible. A call made
                            // when no check is running leaves it in its current state.
                            GridCheckProgress_CLBR.Visibility = Visibility.Hidden;
                        }
                        if (GridInfoBlock_CLBR.Visibility == Visibility.Collapsed)
                        {
                            // The CLBR info grid shows from Collapsed only. Its alignment is still
                            // applied even when it stays hidden.
                            GridInfoBlock_CLBR.Visibility = Visibility.Visible;
                        }

                        //Выравнивание InfoBlock'а
                        GridInfoBlock_CLBR.HorizontalAlignment = infoBlockHorizontalAligment;

                        //Отрисовка иконки InfoBlock и задник InfoBlock'а
                        switch (infoBlockIcon)
                        {
                            // On CLBR, the Acept case sets the PathCircleAceptGeometry icon and
                            // the first background string, the same pair used on every other tab.
                            case InfoBlockIcon.Acept:
                                icon = TryFindResource("PathCircleAceptGeometry");
                                if (icon != null)
                                {
                                    IconInfoBlock_CLBR.Content = icon;
                                }
                                BorderInfoBlock_CLBR.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#11FFFFFF"));
                                break;
                            case InfoBlockIcon.Info:
                                icon = TryFindResource("PathCircleInfoGeometry");
                                if (icon != null)
                                {
                                    IconInfoBlock_CLBR.Content = icon;
                                }
                                BorderInfoBlock_CLBR.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#11FFFFFF"));
                                break;
                            // The red alarm icon replaces the CLBR icon only when the lookup
                            // returns an object. A null result keeps the old icon.
                            case InfoBlockIcon.WarningRed:
                                icon = TryFindResource("AlarmIcon_Red");
                                if (icon != null)
                                {
                                    IconInfoBlock_CLBR.Content = icon;
                                }
                                BorderInfoBlock_CLBR.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF741010"));
                                break;
                            case InfoBlockIcon.WarningOrange:
                                icon = TryFindResource("AlarmIcon_Orange");
                                if (icon != null)
                                {
                                    IconInfoBlock_CLBR.Content = icon;
                                }
                                // The orange warning on CLBR still paints the shared warning
                                // colour, so both warnings use one background across all tabs.
                                BorderInfoBlock_CLBR.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF741010"));
                                break;
                        }

                        //Дополнительные кнопки для InfoBlock
                        switch (additionalButton)
                        {
                            // With ReportView, ButtonReportViewInfoBlock_CLBR becomes Visible and
                            // ButtonRepairInfoBlock_CLBR becomes Hidden, along with the visible
                            // separator.
                            case InfoBlockAdditionalButton.ReportView:
                                BorderLineInfoBlock_CLBR.Visibility = Visibility.Visible;
                                ButtonReportViewInfoBlock_CLBR.Visibility = Visibility.Visible;
                                ButtonRepairInfoBlock_CLBR.Visibility = Visibility.Hidden;
                                break;

                            case InfoBlockAdditionalButton.RepairClient:
                                BorderLineInfoBlock_CLBR.Visibility = Visibility.Visible;
                                ButtonReportViewInfoBlock_CLBR.Visibility = Visibility.Hidden;
                                ButtonRepairInfoBlock_CLBR.Visibility = Visibility.Visible;
                                break;

                            // With Collapsed, all three CLBR controls become Hidden. A later call
                            // with a button option is needed to bring any of them back.
                            case InfoBlockAdditionalButton.Collapsed:
                                BorderLineInfoBlock_CLBR.Visibility = Visibility.Hidden;
                                ButtonReportViewInfoBlock_CLBR.Visibility = Visibility.Hidden;
                                ButtonRepairInfoBlock_CLBR.Visibility = Visibility.Hidden;
                                break;
                        }
                    }

                    else if (tabItem == TabItemWOTBlitz)
                    {
                        // The WOTBlitz branch applies the same sequence to the _WOTBlitz controls.
                        // It is reached only after the six earlier reference comparisons fail.
                        TextBlockInfoBlock_WOTBlitz.Text = message;

                        //Скрыть гридной анимации и показать InfoBlock
                        if (GridCheckProgress_WOTBlitz.Visibility == Visibility.Visible)
                        {
                            // Hiding GridCheckProgress_WOTBlitz stops the animation grid from
                            // showing behind or beside the new message.
                            GridCheckProgress_WOTBlitz.Visibility = Visibility.Hidden;
                        }
                        if (GridInfoBlock_WOTBlitz.Visibility == Visibility.Collapsed)
                        {
                            // Only a Collapsed GridInfoBlock_WOTBlitz is switched on. Any other
                            // state is left for the caller's other code to manage.
                            GridInfoBlock_WOTBlitz.Visibility = Visibility.Visible;
                        }

                        //Выравнивание InfoBlock'а
                        GridInfoBlock_WOTBlitz.HorizontalAlignment = infoBlockHorizontalAligment;

                        //Отрисовка иконки InfoBlock и задник InfoBlock'а
                        switch (infoBlockIcon)
                        {
                            // The WOTBlitz Acept case pairs the same resource and background as
                            // the other tabs, so a success looks the same on every tab.
                            case InfoBlockIcon.Acept:
                                icon = TryFindResource("PathCircleAceptGeometry");
                                if (icon != null)
                                {
                                    IconInfoBlock_WOTBlitz.Content = icon;
                                }
                                BorderInfoBlock_WOTBlitz.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#11FFFFFF"));
                                break;
                            case InfoBlockIcon.Info:
                                icon = TryFindResource("PathCircleInfoGeometry");
                                if (icon != null)
                                {
                                    IconInfoBlock_WOTBlitz.Content = icon;
                                }
                                BorderInfoBlock_WOTBlitz.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#11FFFFFF"));
                                break;
                            // The red case on WOTBlitz sets the alarm icon if it is found, then
                            // always applies the warning background.
                            case InfoBlockIcon.WarningRed:
                                icon = TryFindResource("AlarmIcon_Red");
                                if (icon != null)
                                {
                                    IconInfoBlock_WOTBlitz.Content = icon;
                                }
                                BorderInfoBlock_WOTBlitz.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF741010"));
                                break;
                            case InfoBlockIcon.WarningOrange:
                                icon = TryFindResource("AlarmIcon_Orange");
                                if (icon != null)
                                {
                                    IconInfoBlock_WOTBlitz.Content = icon;
                                }
                                // The warning colour for the orange case on WOTBlitz is the same
                                // string as the red one.
                                BorderInfoBlock_WOTBlitz.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF741010"));
                                break;
                        }

                        //Дополнительные кнопки для InfoBlock
                        switch (additionalButton)
                        {
                            // ReportView on WOTBlitz shows the separator and the report button,
                            // leaving repair hidden.
                            case InfoBlockAdditionalButton.ReportView:
                                BorderLineInfoBlock_WOTBlitz.Visibility = Visibility.Visible;
                                ButtonReportViewInfoBlock_WOTBlitz.Visibility = Visibility.Visible;
                                ButtonRepairInfoBlock_WOTBlitz.Visibility = Visibility.Hidden;
                                break;

                            case InfoBlockAdditionalButton.RepairClient:
                                BorderLineInfoBlock_WOTBlitz.Visibility = Visibility.Visible;
                                ButtonReportViewInfoBlock_WOTBlitz.Visibility = Visibility.Hidden;
                                ButtonRepairInfoBlock_WOTBlitz.Visibility = Visibility.Visible;
                                break;

                            // With Collapsed, the WOTBlitz panel drops its separator and both
                            // buttons, all Hidden.
                            case InfoBlockAdditionalButton.Collapsed:
                                BorderLineInfoBlock_WOTBlitz.Visibility = Visibility.Hidden;
                                ButtonReportViewInfoBlock_WOTBlitz.Visibility = Visibility.Hidden;
                                ButtonRepairInfoBlock_WOTBlitz.Visibility = Visibility.Hidden;
                                break;
                        }
                    }

                    else if (tabItem == TabItemNetwork)
                    {
                        // The Network branch targets the _NET controls. Its steps and their order
                        // match the other tabs exactly.
                        TextBlockInfoBlock_NET.Text = message;

                        //Скрыть гридной анимации и показать InfoBlock
                        if (GridCheckProgress_NET.Visibility == Visibility.Visible)
                        {
                            // The _NET progress grid is hidden here, so callers that show a
                            // network result need no separate step to stop that animation.
                            GridCheckProgress_NET.Visibility = Visibility.Hidden;
                        }
                        if (GridInfoBlock_NET.Visibility == Visibility.Collapsed)
                        {
                            // GridInfoBlock_NET becomes Visible only when it is Collapsed, in line
                            // with the rule used on every tab.
                            GridInfoBlock_NET.Visibility = Visibility.Visible;
                        }

                        //Выравнивание InfoBlock'а
                        GridInfoBlock_NET.HorizontalAlignment = infoBlockHorizontalAligment;

                        //Отрисовка иконки InfoBlock и задник InfoBlock'а
                        switch (infoBlockIcon)
                        {
                            // Acept on _NET sets the success icon when it resolves and the light
                            // background string either way.
                            case InfoBlockIcon.Acept:
                                icon = TryFindResource("PathCircleAceptGeometry");
                                if (icon != null)
                                {
                                    IconInfoBlock_NET.Content = icon;
                                }
                                BorderInfoBlock_NET.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#11FFFFFF"));
                                break;
                            case InfoBlockIcon.Info:
                                icon = TryFindResource("PathCircleInfoGeometry");
                                if (icon != null)
                                {
                                    IconInfoBlock_NET.Content = icon;
                                }
                                BorderInfoBlock_NET.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#11FFFFFF"));
                                break;
                            // WarningRed on _NET pairs the alarm icon with the warning background,
                            // as on the other tabs.
                            case InfoBlockIcon.WarningRed:
                                icon = TryFindResource("AlarmIcon_Red");
                                if (icon != null)
                                {
                                    IconInfoBlock_NET.Content = icon;
                                }
                                BorderInfoBlock_NET.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF741010"));
                                break;
                            case InfoBlockIcon.WarningOrange:
                                icon = TryFindResource("AlarmIcon_Orange");
                                if (icon != null)
                                {
                                    IconInfoBlock_NET.Content = icon;
                                }
                                // The orange warning on _NET uses the same warning background, so
                                // the icon alone marks the difference.
                                BorderInfoBlock_NET.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF741010"));
                                break;
                        }

                        //Дополнительные кнопки для InfoBlock
                        switch (additionalButton)
                        {
                            // ReportView on _NET offers the report button with its separator and
                            // hides the repair button.
                            case InfoBlockAdditionalButton.ReportView:
                                BorderLineInfoBlock_NET.Visibility = Visibility.Visible;
                                ButtonReportViewInfoBlock_NET.Visibility = Visibility.Visible;
                                ButtonRepairInfoBlock_NET.Visibility = Visibility.Hidden;
                                break;

                            case InfoBlockAdditionalButton.RepairClient:
                                BorderLineInfoBlock_NET.Visibility = Visibility.Visible;
                                ButtonReportViewInfoBlock_NET.Visibility = Visibility.Hidden;
                                ButtonRepairInfoBlock_NET.Visibility = Visibility.Visible;
                                break;

                            // Collapsed on _NET hides the separator and both buttons, leaving a
                            // message-only panel.
                            case InfoBlockAdditionalButton.Collapsed:
                                BorderLineInfoBlock_NET.Visibility = Visibility.Hidden;
                                ButtonReportViewInfoBlock_NET.Visibility = Visibility.Hidden;
                                ButtonRepairInfoBlock_NET.Visibility = Visibility.Hidden;
                                break;
                        }
                    }

                    else if (tabItem == TabItemVewReports)
                    {
                        // The VewReports branch is the last comparison, targeting the _REP
                        // controls. If it also fails, the delegate ends without changing anything.
                        TextBlockInfoBlock_REP.Text = message;

                        //Скрыть гридной анимации и показать InfoBlock
                        if (GridCheckProgress_REP.Visibility == Visibility.Visible)
                        {
                            // GridCheckProgress_REP is hidden when visible, the same handling as
                            // on the other eight tabs.
                            GridCheckProgress_REP.Visibility = Visibility.Hidden;
                        }
                        if (GridInfoBlock_REP.Visibility == Visibility.Collapsed)
                        {
                            // GridInfoBlock_REP is shown only from Collapsed; a Hidden grid stays
                            // hidden while its content is still refreshed.
                            GridInfoBlock_REP.Visibility = Visibility.Visible;
                        }

                        //Выравнивание InfoBlock'а
                        GridInfoBlock_REP.HorizontalAlignment = infoBlockHorizontalAligment;

                        //Отрисовка иконки InfoBlock и задник InfoBlock'а
                        switch (infoBlockIcon)
                        {
                            // The _REP Acept case applies the shared success icon and light
                            // background, like every other tab.
                            case InfoBlockIcon.Acept:
                                icon = TryFindResource("PathCircleAceptGeometry");
                                if (icon != null)
                                {
                                    IconInfoBlock_REP.Content = icon;
                                }
                                BorderInfoBlock_REP.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#11FFFFFF"));
                                break;
                            case InfoBlockIcon.Info:
                                icon = TryFindResource("PathCircleInfoGeometry");
                                if (icon != null)
                                {
                                    IconInfoBlock_REP.Content = icon;
                                }
                                BorderInfoBlock_REP.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#11FFFFFF"));
                                break;
                            // The red warning on _REP sets the alarm icon when it is found and
                            // always paints the warning background.
                            case InfoBlockIcon.WarningRed:
                                icon = TryFindResource("AlarmIcon_Red");
                                if (icon != null)
                                {
                                    IconInfoBlock_REP.Content = icon;
                                }
                                BorderInfoBlock_REP.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF741010"));
                                break;
                            case InfoBlockIcon.WarningOrange:
                                icon = TryFindResource("AlarmIcon_Orange");
                                if (icon != null)
                                {
                                    IconInfoBlock_REP.Content = icon;
                                }
                                // The orange warning on _REP uses the shared warning colour
                                // string.
                                BorderInfoBlock_REP.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF741010"));
                                break;
                        }

                        //Дополнительные кнопки для InfoBlock
                        switch (additionalButton)
                        {
                            // ReportView is available on the _REP tab as well. It shows
                            // ButtonReportViewInfoBlock_REP with the separator and hides the
                            // repair button.
                            case InfoBlockAdditionalButton.ReportView:
                                BorderLineInfoBlock_REP.Visibility = Visibility.Visible;
                                ButtonReportViewInfoBlock_REP.Visibility = Visibility.Visible;
                                ButtonRepairInfoBlock_REP.Visibility = Visibility.Hidden;
                                break;

                            case InfoBlockAdditionalButton.RepairClient:
                                BorderLineInfoBlock_REP.Visibility = Visibility.Visible;
                                ButtonReportViewInfoBlock_REP.Visibility = Visibility.Hidden;
                                ButtonRepairInfoBlock_REP.Visibility = Visibility.Visible;
                                break;

                            // Collapsed on _REP hides all three controls. This is the last case
                            // the method can reach before the dispatched delegate returns.
                            case InfoBlockAdditionalButton.Collapsed:
                                BorderLineInfoBlock_REP.Visibility = Visibility.Hidden;
                                ButtonReportViewInfoBlock_REP.Visibility = Visibility.Hidden;
                                // After this, Invoke returns to the caller with the _REP panel
                                // fully set for this call.
                                ButtonRepairInfoBlock_REP.Visibility = Visibility.Hidden;
                                break;
                        }
                    }
                }));
            }
            catch (Exception ex)
            {
                //Недопонимание между потоками.
            }
        }
        #endregion
    }
}
