/*
 * Runs a Windows Forms analog clock that has three modes: live clock, countdown timer and
 * stopwatch. Every mode draws onto one panel. Main sets up the runtime and the control arrays, and
 * Init builds the window, menus, tray icon and the two settings groups. OnFormLoad takes the
 * panel's Graphics, measures the twelve dial numbers and starts a repeating timer that calls Draw
 * every CountUpdate milliseconds. Draw picks AClock, ATimer or AStopwatch from selectMode, and
 * each of those repaints through Dial. The menu handlers switch selectMode, and the buttons drive
 * a run through the shared isStart flag and the seconds count secondT, which the timer counts down
 * and the stopwatch counts up.
 */
using System;
using System.Drawing;
using Timers;
using static PABCSystem.PABCSystem;
using System.Windows.Forms;

namespace clock
{
    public partial class Program 
    {
        #region Interface
        public static MainForm mainForm;
        /// <summary>
        /// Tray icon built in Init; it lets the user restore the window and close the program while
        /// the window is minimised.
        /// </summary>
        public static NotifyIcon notIcon;
        /// <summary>
        /// Only the Close item is ever added to this menu.
        /// </summary>
        public static ContextMenuStrip contextMenu_notIcon;
        public static Panel PaintBox;
        /// <summary>
        /// Dial draws straight onto this surface, with no Paint handler, so the picture is only as
        /// fresh as the last tick.
        /// </summary>
        public static Graphics canvas;
        
        /// <summary>
        /// Holds the Clock, Timer and Stopwatch items, whose Click handlers switch selectMode.
        /// </summary>
        public static MainMenu MenuC;
        
        /// <summary>
        /// Strip below the dial that holds the timer group on the left and the stopwatch group on
        /// the right.
        /// </summary>
        public static Panel allSetting;
        
        public static GroupBox settingTimerGroup;
        
        public static GroupBox settingStopwatchGroup;
        
        /// <summary>
        /// Shows the result of the last StopS as hours, minutes and seconds.
        /// </summary>
        public static Label outputStopwatch;
        #endregion
        
        #region Вариативные глобальные переменные
        /// <summary>
        /// Sizes the square panel, and radius is derived from it: 500 gives radius 250 - 5 = 245
        /// and a dial centre at cpadding + radius = 250.
        /// </summary>
        public static int PaintBoxSize = 500;
        public static int cpadding = 5;
        /// <summary>
        /// Computed once when the class is initialised, so a later change to PaintBoxSize does not
        /// move the hands.
        /// </summary>
        public static int radius = Round(PaintBoxSize/2) - cpadding;
        /// <summary>
        /// Used as the width and height of the small centre circle, so it is a diameter.
        /// </summary>
        public static int centerRadius = 10;
        /// <summary>
        /// Scratch end point reused by Dial for each of the three hands.
        /// </summary>
        public static ArrowPosition posEnd;
        public static DateTime time;
        public static string selectMode = "Clock";
        /// <summary>
        /// Milliseconds gathered since secondT last moved; each tick adds CountUpdate, and reaching
        /// 1000 steps secondT once.
        /// </summary>
        public static int counter = 0;
        /// <summary>
        /// Seconds left in Timer mode and seconds elapsed in Stopwatch mode; both modes share this
        /// one field.
        /// </summary>
        public static int secondT = 1;
        /// <summary>
        /// Tick period in milliseconds and also the counter step, set to 1000 in Init, so each tick
        /// is one second.
        /// </summary>
        public static int CountUpdate;
        /// <summary>
        /// Run flag read by ATimer and AStopwatch; it is set by Start, toggled by Pause and cleared
        /// by Stop and by mode switches.
        /// </summary>
        public static bool isStart = false;
        public static int startDelay = 20;
        /// <summary>
        /// All-zero time that ChangeTimer and ChangeStopwatch draw so that every hand points to 12.
        /// </summary>
        public static timeH defaultTime;
        #endregion
        
        #region Инициализируемые глобальные переменные
        public static FontFamily family = new FontFamily("Consolas");

        public static float emSize = 16;
        public static Pen Pen = new Pen(Color.Black);
        public static SolidBrush Brush = new SolidBrush(Color.Black);

        /// <summary>
        /// Consolas at size 16, used to draw and measure the dial numbers.
        /// </summary>
        public static Font Font = new Font(family, emSize);

        /// <summary>
        /// Scratch result of MeasureString in OnFormLoad.
        /// </summary>
        public static SizeF stringSize;

        /// <summary>
        /// Guard that lets EnsureRuntimeSetup run its setup once.
        /// </summary>
        public static bool isConfigured;
        #endregion
        
        #region Функции и процедуры
        /// <summary>
        /// Returns the end of a hand of length r from the centre (x0, y0). With 'o', 60 units make
        /// a full turn (seconds, minutes); with 'h', 12 units do (hours). The angle runs clockwise
        /// from 12, so x adds r·sin and y subtracts r·cos, because screen y grows downward.
        /// Example: time 15 with 'o' gives angle π/2, so the end is (x0 + r, y0), the 3 o'clock
        /// point. Hour 15 with 'h' gives 2.5π, the same point, so 24-hour values wrap onto the
        /// face.
        /// </summary>
        public static ArrowPosition arrowpos(int y0, int x0, double r, int time, char t)
        {
            ArrowPosition endp = new ArrowPosition();
            double unitsPerHalfTurn = 0;
            if(t == 'o') 
                unitsPerHalfTurn = 30;
            if(t == 'h') 
                unitsPerHalfTurn = 6;
            endp.x = x0 + Round(r * Sin(Math.PI * time / unitsPerHalfTurn));
            endp.y = y0 - Round(r * Cos(Math.PI * time / unitsPerHalfTurn));
            return endp;
        }
        /// <summary>
        /// Starts a Timers.Timer that calls Draw every t milliseconds. OnFormLoad calls it once
        /// with CountUpdate, so the tick period and the counter step match.
        /// </summary>
        public static void Update(int t)
        {
            Timers.Timer timer = new Timers.Timer(t, Draw);

            timer.Start();
        }
        
        /// <summary>
        /// Builds the whole interface. It must run after InitFields, which creates PaintBox and the
        /// arrays filled here, and before Application.Run. The canvas is taken later, in
        /// OnFormLoad, which is hooked up at the end.
        /// </summary>
        public static void Init()
        {
            // Bounds for the three inputs, indexed seconds, minutes, hours; the hours maximum is
            // lowered to 23 after the loop.
            int[] minArrTimer = new int[] {0, 0, 0};
            int[] maxArrTimer = new int[] {59, 59, 59};

            
            string[] bt = new string[] { "Clock", "Timer", "Stopwatch"};
            string[] btn = new string[] { "Start", "Pause", "Stop"};

            // Paired by index with btn: Start, Pause, Stop.
            EventHandler[] myMethTimer = new EventHandler[] { StartT, PauseT, StopT};
            EventHandler[] myMethStopwatch = new EventHandler[] { StartS, PauseS, StopS};
            CountUpdate = 1000;
            // Zero time used to reset the hands when Timer or Stopwatch mode is chosen.
            defaultTime.hour = 0;
            defaultTime.minute = 0;
            defaultTime.second = 0;
            
            #region Связанный интерфейс 
            mainForm = new MainForm();
            mainForm.Text = selectMode;
            
            // The extra 120 px holds allSetting, which starts at PaintBoxSize + 10 = 510 and is
            // 110 high, ending at 620.
            mainForm.ClientSize = new Size(PaintBoxSize, PaintBoxSize + 120);
            mainForm.MinimumSize = new Size(PaintBoxSize, PaintBoxSize);
            mainForm.FormBorderStyle = FormBorderStyle.FixedSingle;
            mainForm.WindowState  = FormWindowState.Normal;

            // Icons and images load by relative path from the working directory; the constructors
            // throw if a file is absent, so startup stops.
            mainForm.Icon = new Icon("icon.ico");
            
            mainForm.Closed += OnFormClosed;
            mainForm.Resize += OnFormResize;
            
            item_contextMenu_notIcon.NullBasedArray[0] = 
            new ToolStripMenuItem("Close", Image.FromFile("close.png"), OnCloseMenuClick);
            
            item_contextMenu_notIcon.NullBasedArray[1] = new ToolStripMenuItem();
            item_contextMenu_notIcon.NullBasedArray[2] = new ToolStripMenuItem();
            
            
            // создаём выпадающее меню               
            contextMenu_notIcon = new ContextMenuStrip();
            contextMenu_notIcon.Items.Add(item_contextMenu_notIcon.NullBasedArray[0]);
                
            // The tray icon is created in this container, so it belongs to the form's components.
            mainForm.components = new System.ComponentModel.Container();
            // сам значок в трее
            notIcon = new NotifyIcon(mainForm.components);
            notIcon.ContextMenuStrip = contextMenu_notIcon;              
            notIcon.MouseClick += notIcon_Click;
           
            notIcon.BalloonTipIcon = ToolTipIcon.Info;
            notIcon.BalloonTipText = "Нажмите, чтобы отобразить окно";
            notIcon.Text = "Показать";
            notIcon.BalloonTipTitle = selectMode;

            notIcon.Icon = new Icon("notifyicon.ico");
            notIcon.Visible = true;
            
            
            MenuC = new MainMenu();
            
            // Items follow bt; the Click wiring below depends on index 0 = Clock, 1 = Timer, 2 =
            // Stopwatch.
            for(var i = 0; i <= 2; i++)
            {
                itemMenu.NullBasedArray[i] = new MenuItem();
                itemMenu.NullBasedArray[i].Text = bt[i];
            }
            
            itemMenu.NullBasedArray[0].Click += ChangeClock;
            itemMenu.NullBasedArray[1].Click += ChangeTimer;
            itemMenu.NullBasedArray[2].Click += ChangeStopwatch;
            
            for(var i = 0; i <= 2; i++)
                MenuC.MenuItems.Add(itemMenu.NullBasedArray[i]);

            
            // PaintBox was created in InitFields; here it is only styled and sized.
            PaintBox.BackColor = Color.White;
            PaintBox.Size = new Size(PaintBoxSize,PaintBoxSize);
            PaintBox.Anchor = AnchorStyles.Top;
            
            allSetting = new Panel();
            allSetting.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            allSetting.Top = PaintBoxSize + 10;
            
            allSetting.BorderStyle = BorderStyle.Fixed3D;
            allSetting.Padding = new Padding(10);
            
            allSetting.Width = PaintBox.Width ;
            allSetting.Height = 110;
            
            #region MyRegion
            settingTimerGroup = new GroupBox();
            
            settingTimerGroup.Text = "Option for Timer";
            // Each group takes half the strip's client width, and the stopwatch group starts where
            // the timer group ends.
            settingTimerGroup.Width = Round(allSetting.ClientSize.Width / 2d) ;
            settingTimerGroup.Anchor = AnchorStyles.Left | AnchorStyles.Top;
            settingTimerGroup.BackColor = Color.Wheat;
            settingTimerGroup.Enabled = false;

            
            
            settingStopwatchGroup = new GroupBox();

            settingStopwatchGroup.Text = "Option for Stopwatch";
            
            settingStopwatchGroup.Left = Round(allSetting.ClientSize.Width / 2d);
            settingStopwatchGroup.Width = Round(allSetting.ClientSize.Width / 2d); 
            settingStopwatchGroup.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            settingStopwatchGroup.BackColor = Color.Wheat;
            settingStopwatchGroup.Enabled = false;
            
            
            // Row i sits at top 15 + 30·i (15, 45, 75). It holds the seconds, minutes or hours
            // input (width 50), its label at x 55 and a button at x 115 (50 + 60 + 5).
            for(var i = 0; i <= 2; i++)
            {
                changeNum.NullBasedArray[i] = new NumericUpDown();
                
                changeNum.NullBasedArray[i].Top = 15 + 30 * i;
                changeNum.NullBasedArray[i].Width = 50;
                changeNum.NullBasedArray[i].Maximum = maxArrTimer[i];
                changeNum.NullBasedArray[i].Minimum = minArrTimer[i];

                labelChangeNum.NullBasedArray[i] = new Label();
                
                labelChangeNum.NullBasedArray[i].Top = 15 + 30 * i;
                labelChangeNum.NullBasedArray[i].Left = changeNum.NullBasedArray[i].Width + 5;
                labelChangeNum.NullBasedArray[i].Width = 60;
                
                buttonTimer.NullBasedArray[i] = new Button();
                
                buttonTimer.NullBasedArray[i].Top = 15 + 30 * i;
                buttonTimer.NullBasedArray[i].Left = changeNum.NullBasedArray[i].Width + labelChangeNum.NullBasedArray[i].Width + 5;
                buttonTimer.NullBasedArray[i].Height = 24;
                buttonTimer.NullBasedArray[i].Text = btn[i];
                
                buttonTimer.NullBasedArray[i].Click += myMethTimer[i];
                buttonTimer.NullBasedArray[i].BackColor = Color.White;
            }
            
            
            // Hours run 0–23, which matches the % 24 used when seconds are turned back into a
            // time.
            changeNum.NullBasedArray[2].Maximum = 23;
            
            labelChangeNum.NullBasedArray[0].Text = "Second";
            labelChangeNum.NullBasedArray[1].Text = "Minute";
            labelChangeNum.NullBasedArray[2].Text = "Hour";

            // Stopwatch buttons reuse the timer rows' x position, computed from the input and
            // label widths of the other group.
            for(var i = 0; i <= 2; i++)
            {
                buttonStopwatch.NullBasedArray[i] = new Button();
                
                buttonStopwatch.NullBasedArray[i].Top = 15 + 30 * i;
                buttonStopwatch.NullBasedArray[i].Left = changeNum.NullBasedArray[i].Width + labelChangeNum.NullBasedArray[i].Width + 5;
                buttonStopwatch.NullBasedArray[i].Height = 24;
                buttonStopwatch.NullBasedArray[i].Text = btn[i];
                
                buttonStopwatch.NullBasedArray[i].Click += myMethStopwatch[i];
                buttonStopwatch.NullBasedArray[i].BackColor = Color.White;
            }
            
            // Placed at the group's left edge, level with the Pause row; only StopS writes to it.
            outputStopwatch = new Label();
            
            outputStopwatch.Top = 45;
            outputStopwatch.Width = 60;
            #endregion
            #endregion
            
            mainForm.Controls.Add(PaintBox);
            mainForm.Menu = MenuC;
            mainForm.Controls.Add(allSetting);
            
            
            
            allSetting.Controls.Add(settingTimerGroup);
            
            for (var i = 0; i <= 2; i++)
            {
                settingTimerGroup.Controls.Add(changeNum.NullBasedArray[i]);
                settingTimerGroup.Controls.Add(labelChangeNum.NullBasedArray[i]);
                settingTimerGroup.Controls.Add(buttonTimer.NullBasedArray[i]);
            }
                
            allSetting.Controls.Add(settingStopwatchGroup);
            
            for (var i = 0; i <= 2; i++)
            {
                settingStopwatchGroup.Controls.Add(buttonStopwatch.NullBasedArray[i]);
            }
                
            settingStopwatchGroup.Controls.Add(outputStopwatch);
            
            // Load is hooked last. OnFormLoad needs the panel on the form and every control here
            // in place before it starts the ticks.
            mainForm.Load += OnFormLoad;
        }
        
        /// <summary>
        /// Repaints the face and hands for the given time. A white disc of radius radius - 30 (215)
        /// covers the old hands, which are never longer than that. The numbers at radius - 15 lie
        /// outside the disc and are simply redrawn in place. The outer circle starts at 250 - 245 =
        /// 5 = cpadding, so it is centred like the rest.
        /// </summary>
        public static void Dial(timeH time)
        {
            SolidBrush cw = new SolidBrush(Color.White);
            // Pen is shared, so its width is set before every outline and hand.
            Pen.Width = 1;
        
            // (radius - 30) * 2/2 is integer math equal to radius - 30, so with the defaults the
            // disc spans 35 to 465 on both axes.
            canvas.FillEllipse(cw, cpadding + radius - (radius - 30) * 2/2, 
                cpadding + radius - (radius - 30) * 2/2, (radius - 30) * 2, (radius - 30) * 2);
            cw.Dispose();
            canvas.DrawEllipse(Pen,PaintBox.Size.Width/2 - radius,cpadding,radius*2,radius*2);
            canvas.DrawEllipse(Pen,cpadding + radius - centerRadius/2, cpadding + radius - centerRadius/2,centerRadius,centerRadius);
            
            // Number i+1 sits at angle π(i+1)/6 clockwise from 12, on a circle of radius radius -
            // 15. Subtracting wp and hp, the half sizes measured in OnFormLoad, centres the text
            // on that point.
            for(var i = 0; i <= 11; i++)
            {
                canvas.DrawString(h.NullBasedArray[i], Font, Brush, 
                    cpadding + (radius + Round((radius - 15) * Sin(Math.PI * (i+1) / 6)) - wp.NullBasedArray[i]),
                    cpadding + (radius - Round((radius - 15) * Cos(Math.PI * (i+1) / 6)) - hp.NullBasedArray[i]));
            }
            
            // Seconds (width 2, length radius - 30), minutes (4, radius - 35) and hours (8, radius
            // / 2) are drawn in that order, so the hour hand ends on top.
            Pen.Width = 2;
            posEnd =  arrowpos(cpadding + radius, cpadding + radius, radius-30, time.second, 'o'); 
            canvas.DrawLine(Pen, cpadding + radius, cpadding + radius, posEnd.x, posEnd.y);
            
            Pen.Width = 4;
            posEnd = arrowpos(cpadding + radius, cpadding + radius, radius-35, time.minute, 'o'); 
            canvas.DrawLine(Pen, cpadding + radius, cpadding + radius, posEnd.x, posEnd.y);

            Pen.Width = 8;
            posEnd = arrowpos(cpadding + radius, cpadding + radius, radius / 2d, time.hour, 'h'); 
            canvas.DrawLine(Pen, cpadding + radius, cpadding + radius, posEnd.x, posEnd.y);
        }
        
        
        #region Описание событий
        /// <summary>
        /// isStart is left as it is: AClock ignores it, and the next switch to Timer or Stopwatch
        /// clears it.
        /// </summary>
        public static void ChangeClock(object sender, EventArgs e)
        {
            selectMode = "Clock";
            
            settingStopwatchGroup.Enabled = false;
            settingTimerGroup.Enabled = false;
        }
        
        public static void ChangeStopwatch(object sender, EventArgs e)
        {
            // isStart and secondT are shared by the timer and the stopwatch. Here, as in
            // ChangeTimer, the run is halted before the panel is enabled.
            isStart = false;
            // Draws the hands at 12 right away rather than waiting for a tick, which draws nothing
            // while isStart is false.
            Dial(defaultTime);
            
            selectMode = "Stopwatch";
            
            settingStopwatchGroup.Enabled = true;
            settingTimerGroup.Enabled = false;
        }
        
        public static void ChangeTimer(object sender, EventArgs e)
        {
            isStart = false;
            Dial(defaultTime);
            
            selectMode = "Timer";
            
            settingStopwatchGroup.Enabled = false;
            settingTimerGroup.Enabled = true;
        }
        
        /// <summary>
        /// Adds the inputs with weight 60^i: index 0 is seconds, 1 is minutes, 2 is hours. Example:
        /// 30, 1, 0 gives 30 + 60 = 90. The largest total is 59 + 3540 + 82800 = 86399.
        /// </summary>
        public static void StartT(object sender, EventArgs e)
        {
            secondT = 0;
            for (int i = 0; i <= 2; i++)
            {
                if(changeNum.NullBasedArray[i].Value != 0)
                    secondT += Round((double)changeNum.NullBasedArray[i].Value * Power(60.0, i));
            }
            
            isStart = true;
        }
        
        /// <summary>
        /// Toggles isStart, so a second press resumes from the current secondT. With CountUpdate
        /// 1000, counter is back at 0 after every tick, so no part-second carries over.
        /// </summary>
        public static void PauseT(object sender, EventArgs e)
        {
            if(isStart == true)
                isStart = false;
            else
                isStart = true;
        }
        
        /// <summary>
        /// Stop button in Timer mode. Unlike the parameterless StopT called from ATimer, it leaves
        /// the three inputs as set.
        /// </summary>
        public static void StopT(object sender, EventArgs e)
        {
            secondT = 0;
            isStart = false;
            
            MessageBox.Show("Время вышло");
        }

        /// <summary>
        /// Counting starts from 0, and the first tick shows 0 before the count steps.
        /// </summary>
        public static void StartS(object sender, EventArgs e)
        {
            secondT = 0;
            isStart = true;
        }
        
        /// <summary>
        /// Same toggle as PauseT, over the same shared flag.
        /// </summary>
        public static void PauseS(object sender, EventArgs e)
        {
            if(isStart == true)
                isStart = false;
            else
                isStart = true;
        }
        
        /// <summary>
        /// Subtracts 1 because AStopwatch leaves secondT one past the last displayed second; a stop
        /// before any second was shown keeps 0. Hours wrap at 24.
        /// </summary>
        public static void StopS(object sender, EventArgs e)
        {
            timeH time = new timeH();
            if(secondT > 0)
                secondT -= 1;
            // Example: secondT 3725 after the subtraction gives 3725 % 60 = 5 s, 62 % 60 = 2 m and
            // 1 h.
            time.second = secondT % 60;
            time.minute = secondT / 60 % 60;
            time.hour = secondT / 60 / 60 % 24;

            outputStopwatch.Text = 
                time.hour + "h " + time.minute + "m " + time.second + "s";
                
            isStart = false;
            MessageBox.Show(time.hour + "h " + time.minute + "m " + time.second + "s");
            
            // Cleared so that a later Start or Pause counts from 0.
            secondT = 0;
        }
        
        /// <summary>
        /// A left click on a minimised window restores it. Any other click minimises: a left click
        /// on a normal window, or a right click, which also opens the context menu.
        /// </summary>
        public static void notIcon_Click(object sender, MouseEventArgs e)
        {
            // проверяем нажата ли левая кнопка и окно свёрнуто
            if ((e.Button == MouseButtons.Left) & (mainForm.WindowState == FormWindowState.Minimized)) 
                // разворачиваем
                mainForm.WindowState = FormWindowState.Normal;                   
            else 
                // сворачиваем
                mainForm.WindowState  = FormWindowState.Minimized;
        }
        #endregion
        
        #region События формы
        public static void OnFormClosed(object sender, EventArgs e)
        {
            // Takes the tray icon away when the window closes, so it does not stay in the
            // notification area.
            notIcon.Visible = false;
        }
        
        public static void OnFormResize(object sender, EventArgs e)
        {
            // While minimised, the tray icon shows the mode and is the way back. The window keeps
            // its taskbar button: changing ShowInTaskbar re-creates the window, and the canvas
            // taken from the old one would draw nowhere.
            if (mainForm.WindowState == FormWindowState.Minimized)
            {
                notIcon.BalloonTipTitle = selectMode;
                notIcon.ShowBalloonTip(60);
            }                
        }
    
        public static void OnCloseMenuClick(object sender, EventArgs e)
        {
            // Closing raises Closed, which hides the tray icon; Application.Run then returns to
            // Main.
            mainForm.Close();
        }
        
        /// <summary>
        /// Takes the drawing surface from PaintBox now that it is on the form, replacing the one
        /// InitFields made. It measures "1" to "12" once in Font so Dial can centre them, and only
        /// then starts the ticks, since Draw needs canvas, h, wp and hp.
        /// </summary>
        public static void OnFormLoad(object sender, EventArgs e)
        {
            canvas = PaintBox.CreateGraphics();
            
            for(int i = 0; i <= 11; i++)
            {
                h.NullBasedArray[i] = IntToStr(i + 1);
                stringSize = canvas.MeasureString(h.NullBasedArray[i], Font);
                
                // Half the text size, rounded, is the offset from the number's point to its
                // top-left corner.
                wp.NullBasedArray[i] = Round(stringSize.Width / 2);
                hp.NullBasedArray[i] = Round(stringSize.Height / 2);
            }
            
            Update(CountUpdate);
        }
        #endregion

        /// <summary>
        /// Called by ATimer once the countdown passes zero. Besides what the Stop button does, it
        /// sets the three inputs back to 0.
        /// </summary>
        public static void StopT()
        {
            secondT = 0;
            isStart = false;
            
            MessageBox.Show("Время вышло");
            
            for (var i = 0; i <= 2; i++)
                changeNum.NullBasedArray[i].Value = 0;
        }
        
        /// <summary>
        /// Reads the system time on every tick and ignores isStart, counter and secondT. The hour
        /// is 0–23, and arrowpos wraps it onto the 12-hour face.
        /// </summary>
        public static void AClock()
        {
            timeH time = new timeH();
            mainForm.Text = "Clock (Clock mode)";

            time.hour = System.DateTime.Now.Hour;
            time.minute = System.DateTime.Now.Minute;
            time.second = System.DateTime.Now.Second;
            
            Dial(time);
        }
        
        /// <summary>
        /// Draws secondT first and only then counts down. Example: a start value of 2 shows 2, 1
        /// and 0 on three ticks, and the third tick also drops it to -1, which calls StopT(). While
        /// isStart is false nothing is drawn, and the dial keeps its last picture.
        /// </summary>
        public static void ATimer()
        {
            timeH time = new timeH();

            mainForm.Text = "Clock (Timer mode)";
            
            if(isStart)
            {
                counter += CountUpdate;
                
                time.second = secondT % 60;
                time.minute = secondT / 60 % 60;
                time.hour = secondT / 60 / 60 % 24;
                
                if (counter >= 1000)
                {
                    secondT -= 1;
                    counter = 0;
                }
                
                Dial(time);
                
                if (secondT <= -1)
                    StopT();
            }
        }
        
        /// <summary>
        /// Same order as ATimer but counting up: from 0 the ticks show 0, 1, 2 and so on. Each
        /// increment comes after the draw, so secondT ends one past the last shown value.
        /// </summary>
        public static void AStopwatch()
        {
            timeH time = new timeH();

            mainForm.Text = "Clock (Stopwatch mode)";
            
            if(isStart)
            {
                counter += CountUpdate;
                
                time.second = secondT % 60;
                time.minute = secondT / 60 % 60;
                time.hour = secondT / 60 / 60 % 24;
                
                if (counter >= 1000)
                {
                    secondT += 1;
                    counter = 0;
                }
                
                Dial(time);
            }

        }
        
        /// <summary>
        /// Called on each tick. selectMode is set only to these three strings, by Init's field
        /// default and the Change handlers.
        /// </summary>
        public static void Draw()
        {
            if (selectMode == "Clock")
                AClock();
            else if(selectMode == "Timer")
                ATimer();
            else if(selectMode == "Stopwatch")
                AStopwatch();
        }
        #endregion
        
        #region Блок инициализации
        /// <summary>
        /// Sets up the runtime once: it marks the program as a window application, adds the ru and
        /// ru-RU locale settings and runs the module and extension initialisers. Main pairs this
        /// with RunModuleFinalize after the window closes.
        /// </summary>
        public static void EnsureRuntimeSetup()
        {
            if (!isConfigured)
            {
                isConfigured = true;
                PABCSystem.PABCSystem.IsConsoleApplication = false;
                PABCSystem.PABCSystem.__CONFIG__.Add("locale", "ru");
                PABCSystem.PABCSystem.__CONFIG__.Add("full_locale", "ru-RU");
                PABCSystem_implementation______.PABCSystem_implementation______.RunModuleInit();
                PABCExtensions_implementation______.PABCExtensions_implementation______.RunExtensionsModuleInit();
            }
        }
        #endregion
        

        #region Блок инициализации инициализируемых глобальных переменных
        /// <summary>
        /// Creates each array only while it is still null, but always makes a new PaintBox. Init
        /// then styles that panel, and OnFormLoad replaces the canvas taken here.
        /// </summary>
        public static void InitFields()
        {
            if (item_contextMenu_notIcon is null) item_contextMenu_notIcon = new ToolStripMenuItemArray();
            PaintBox = new Panel();
            canvas = PaintBox.CreateGraphics();
            if(itemMenu is null) itemMenu = new MenuItemArray();
            if(changeNum is null) changeNum = new NumericUpDownArray();
            if(labelChangeNum is null) labelChangeNum = new LabelArray();
            if(buttonTimer is null) buttonTimer = new ButtonArray();
            if(buttonStopwatch is null) buttonStopwatch = new ButtonGroup();
            if(wp is null) wp = new IntArray13();
            if(hp is null) hp = new IntArray13();
            if(h is null) h = new StringArray13();
        }
        #endregion
        
        /// <summary>
        /// Windows Forms needs the main thread in a single-threaded COM apartment.
        /// </summary>
        [STAThread]
        // Запуск основной программы
        public static void Main()
        {
            // Order matters: runtime first, then the fields that Init fills, then the window.
            EnsureRuntimeSetup();
            InitFields();
            RunApplication();
            PABCSystem_implementation______.PABCSystem_implementation______.RunModuleFinalize();
        }
        public static void RunApplication()
        {
            #region Инициализация
            Init();
            #endregion
            
            Application.EnableVisualStyles();
            // Blocks until mainForm closes.
            Application.Run(mainForm);
        }
    }
}
