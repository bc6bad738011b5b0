/*
 * A WPF window that shows a chemistry question and exposes its formula, RMM, carbon count,
 * functional group and question text as properties that raise PropertyChanged for binding. Setting
 * Formula also redraws the formula text block with subscripts. The OK and Cancel buttons report
 * back through the Enter and Cancel events, with Enter passing the raw text typed in the RMM box.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace ValvaTor.FormulaCRacing
{
    public partial class QuestionWindow : Window, INotifyPropertyChanged
    {
        public event EnterHandler Enter;
        /// <summary>
        /// Both events must have a subscriber before either button is clicked, because the handlers
        /// invoke them without a null check.
        /// </summary>
        public event CancelHandler Cancel;

        private string formula;
        public string Formula
        {
            get { return formula; }
            set
            {
                formula = value;
                OnPropertyChanged("Formula");
                // The value must not be null, since SetFormulaText calls Equals on it.
                SetFormulaText( value );
            }
        }

        private int rmm;
        /// <summary>
        /// Nothing in this window writes the typed answer into RMM; the answer leaves only through
        /// the Enter event.
        /// </summary>
        public int RMM
        {
            get { return rmm; }
            set
            {
                rmm = value;
                OnPropertyChanged("RMM");
            }
        }

        private int noOfCarbon;
        public int NoOfCarbon
        {
            get { return noOfCarbon; }
            set
            {
                noOfCarbon = value;
                OnPropertyChanged("NoOfCarbon");
            }
        }

        private string funcGroup;
        public string FuncGroup
        {
            get { return funcGroup; }
            set
            {
                funcGroup = value;
                OnPropertyChanged("FuncGroup");
            }
        }

        private string question;
        public string Question
        {
            get { return question; }
            set
            {
                question = value;
                OnPropertyChanged("Question");
            }
        }

        public QuestionWindow()
        {
            this.InitializeComponent();
        }

        protected void OnOK(object sender, RoutedEventArgs args)
        {
            // The text is passed unparsed, so the subscriber must convert and validate it.
            Enter.Invoke( rmmTextBox.Text );
        }

        protected void OnCancel(object sender, RoutedEventArgs args)
        {
            Cancel.Invoke();
        }

        public delegate void EnterHandler(string rmm);
        public delegate void CancelHandler();
        
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate to a local first means an unsubscribe between the check and the
            // call cannot leave it null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if( handler != null )
            {
                handler( this, new PropertyChangedEventArgs( name ) );
            }
        }

        /// <summary>
        /// For example, the alkane formula builds C, subscript n, H and subscript 2n+2, which
        /// displays as CnH2n+2.
        /// </summary>
        private void SetFormulaText(string formula)
        {
            Span n = new Span();
            n.BaselineAlignment = BaselineAlignment.Subscript;
            n.Inlines.Add("n");
            
            Span _2n = new Span();
            _2n.BaselineAlignment = BaselineAlignment.Subscript;
            _2n.Inlines.Add("2n");

            Span _2n_2 = new Span();
            _2n_2.BaselineAlignment = BaselineAlignment.Subscript;
            _2n_2.Inlines.Add("2n+2");

            Span _2n_1 = new Span();
            _2n_1.BaselineAlignment = BaselineAlignment.Subscript;
            _2n_1.Inlines.Add("2n+1");

            Span c = new Span();
            c.Inlines.Add("C");
            Span h = new Span();
            h.Inlines.Add("H");
            // A second H span is needed because a WPF inline can belong to only one parent
            // collection, and the alcohol formula uses H twice.
            Span h2 = new Span();
            h2.Inlines.Add("H");
            Span o = new Span();
            o.Inlines.Add("O");

            // A formula that matches none of the three constants leaves this span empty, so the
            // text block ends up blank.
            Span span = new Span();
            if (formula.Equals(Chemistry.AlkaneFormula))
            {
                span.Inlines.Add( c );
                span.Inlines.Add( n );
                span.Inlines.Add( h );
                span.Inlines.Add( _2n_2 );
            }
            else if (formula.Equals(Chemistry.AlkeneFormula))
            {
                span.Inlines.Add(c);
                span.Inlines.Add(n);
                span.Inlines.Add(h);
                span.Inlines.Add(_2n);
            }
            else if (formula.Equals(Chemistry.AlcoholFormula))
            {
                span.Inlines.Add(c);
                span.Inlines.Add(n);
                span.Inlines.Add(h);
                span.Inlines.Add(_2n_1);
                span.Inlines.Add(o);
                span.Inlines.Add(h2);
            }

            // Clearing first replaces the previously shown formula instead of appending to it.
            formulaTextBlock.Inlines.Clear();
            formulaTextBlock.Inlines.Add( span );
        }
    }
}
