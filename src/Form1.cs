/*
 * A window that fills a shared Express collection, runs three worker threads over it and prints
 * each computed sum to the console. Button one restarts a run, button two asks the workers to
 * stop, and button three appends one more expression.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace ThreadDemo
{
    public class Form1 : Form
    {
        private Button button1;
        private Button button2;
        private Button button3;
        private  ThreadProxy _threadsProxy=null;
        private IContainer components=null;

        private ExpressCollection list = new ExpressCollection();
        public Form1()
        {
            InitializeComponent();
            // The proxy and the form share one collection, so the workers draw from whatever items
            // are added here.
            _threadsProxy = new ThreadProxy(3, list);
            _threadsProxy.ExpressComputed += new EventHandler<ExpressComputedEventArgs>(_threadsProxy_ExpressComputed);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容
        /// </summary>
        private void InitializeComponent()
        {
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new Point(222, 12);
            this.button1.Name = "button1";
            this.button1.Size = new Size(64, 51);
            this.button1.TabIndex = 0;
            this.button1.Text = "启动线程";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new Point(222, 81);
            this.button2.Name = "button2";
            this.button2.Size = new Size(64, 51);
            this.button2.TabIndex = 1;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new Point(221, 149);
            this.button3.Name = "button3";
            this.button3.Size = new Size(64, 40);
            this.button3.TabIndex = 2;
            this.button3.Text = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(292, 256);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Name = "Form1";
            this.Text = "Form1";
            this.ResumeLayout(false);
        }
        #endregion

       

        private void button1_Click(object sender, EventArgs e)
        {
            // Clear also rewinds the cursor to zero, so this run starts with the first of these
            // fourteen items rather than where the last run stopped.
            list.Clear();
            list.Add(new Express(1, 1));
            list.Add(new Express(1, 2));
            list.Add(new Express(1, 3));
            list.Add(new Express(1, 4));
            list.Add(new Express(1, 5));
            list.Add(new Express(1, 6));
            list.Add(new Express(1, 7));
            list.Add(new Express(1, 8));
            list.Add(new Express(1, 9));
            list.Add(new Express(1, 10));
            list.Add(new Express(1, 11));
            list.Add(new Express(1, 12));
            list.Add(new Express(1, 13));
            list.Add(new Express(1, 14));
            System.Console.WriteLine("启动线程...........................");
             _threadsProxy.Run(true);
        }

        /// <summary>
        /// This handler runs on a worker thread, not the UI thread, so the printed ThreadID is the
        /// worker's. It only writes to the console.
        /// </summary>
        void _threadsProxy_ExpressComputed(object sender, ExpressComputedEventArgs e)
        {
            System.Console.WriteLine(string.Format("ThreadID:{0}  {1} + {2} = {3}",
                Thread.CurrentThread.ManagedThreadId, e.Express.A, e.Express.B, e.Result));
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (_threadsProxy != null)
            {
                System.Console.WriteLine("测试暂停...........................");
                _threadsProxy.Stop();
               
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Workers that are still running pick this item up because GetNext rereads Count. Once
            // they have all exited on an empty read, the item waits for the next Run.
            list.Add(new Express(2, 1));
        }

       
    }
}
