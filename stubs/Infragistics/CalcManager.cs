// Stand-in for Infragistics Infragistics.Win.UltraWinCalcManager (with FormulaBuilder and CalcEngine): named references, a formula evaluator and the formula builder dialog.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>Something that holds a formula (a grid column).</summary>
	public interface IFormulaProvider
	{
		string Formula { get; set; }
		UltraCalcManager CalcManager { get; }
	}

	public class NamedReference
	{
		public NamedReference(string key, string formula, string category, string description)
		{
			Key = key;
			Formula = formula;
			Category = category;
			Description = description;
		}

		public string Key { get; }
		public string Formula { get; set; }
		public string Category { get; set; }
		public string Description { get; set; }
	}

	public class NamedReferencesCollection : IEnumerable<NamedReference>
	{
		private readonly List<NamedReference> mReferences = new List<NamedReference>();
		public int Count => mReferences.Count;
		public NamedReference this[string key] => mReferences.FirstOrDefault(r => string.Equals(r.Key, key, StringComparison.OrdinalIgnoreCase));
		public bool Exists(string key) => this[key] != null;
		public void Add(NamedReference reference) => mReferences.Add(reference);
		public void Clear() => mReferences.Clear();
		public IEnumerator<NamedReference> GetEnumerator() => mReferences.ToList().GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class UltraCalcManager : Component, ISupportInitialize
	{
		public UltraCalcManager() { }
		public UltraCalcManager(IContainer container) { container?.Add(this); }

		public NamedReferencesCollection NamedReferences { get; } = new NamedReferencesCollection();
		public Control ContainingControl { get; set; }

		/// <summary>Evaluates a formula: numbers, "text", operators + - * / ^ &amp; = &lt;&gt; &lt; &gt; &lt;= &gt;=, functions and [name] references to the named references.</summary>
		public object Calculate(string formula) => new FormulaEvaluator(formula, Resolve, 0).Evaluate();

		private object Resolve(string name, int depth)
		{
			NamedReference reference = NamedReferences[name.TrimStart('/')] ?? throw new ArgumentException("Unknown reference: " + name);
			return new FormulaEvaluator(reference.Formula ?? "", Resolve, depth + 1).Evaluate();
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}

namespace Infragistics.Win.UltraWinCalcManager.FormulaBuilder
{
	public class OperandInitializingEventArgs : CancelEventArgs
	{
		public OperandInitializingEventArgs(object operandContext) { OperandContext = operandContext; }
		public object OperandContext { get; }
	}

	public delegate void OperandInitializingEventHandler(object sender, OperandInitializingEventArgs e);

	/// <summary>Edits a formula; the operand list offers the calc manager's named references as [//name].</summary>
	public class FormulaBuilderDialog : Form
	{
		private readonly IFormulaProvider mProvider;
		private readonly TextBox mText = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };
		/// <summary>
		/// This list holds only the calc manager's named references. The real Infragistics formula
		/// builder also lists functions and operators to pick from.
		/// </summary>
		private readonly ListBox mOperands = new ListBox { Dock = DockStyle.Right, Width = 180 };
		private readonly Label mResult = new Label { Dock = DockStyle.Bottom, Height = 20 };

		public FormulaBuilderDialog(IFormulaProvider formulaProvider)
		{
			mProvider = formulaProvider;
			Text = "Formula Builder";
			Size = new System.Drawing.Size(560, 300);
			StartPosition = FormStartPosition.CenterParent;
			mText.Text = formulaProvider.Formula ?? "";
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
			buttons.Controls.AddRange(new Control[] { cancel, ok });
			Controls.Add(mText);
			Controls.Add(mOperands);
			Controls.Add(mResult);
			Controls.Add(buttons);
			AcceptButton = ok;
			CancelButton = cancel;
			mOperands.DoubleClick += (s, e) =>
			{
				if (mOperands.SelectedItem == null) return;
				mText.SelectedText = "[//" + mOperands.SelectedItem + "]";
				mText.Focus();
			};
			mText.TextChanged += (s, e) => ShowResult();
		}

		public event OperandInitializingEventHandler OperandInitializing;
		public string Formula { get; private set; }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			Formula = mProvider.Formula;
			UltraCalcManager manager = mProvider.CalcManager;
			if (manager == null) return;
			foreach (NamedReference reference in manager.NamedReferences)
			{
				OperandInitializingEventArgs args = new OperandInitializingEventArgs(reference);
				OperandInitializing?.Invoke(this, args);
				if (!args.Cancel) mOperands.Items.Add(reference.Key);
			}
		}

		private void ShowResult()
		{
			UltraCalcManager manager = mProvider.CalcManager;
			if (manager == null || mText.Text.Length == 0) { mResult.Text = ""; return; }
			try { mResult.Text = "= " + manager.Calculate(mText.Text); }
			catch (Exception ex) { mResult.Text = ex.Message; }
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (DialogResult == DialogResult.OK) Formula = mText.Text.Trim().Length == 0 ? null : mText.Text;
		}
	}
}

namespace Infragistics.Win.CalcEngine
{
	/// <summary>A recursive-descent evaluator of calc formulas. Values are double, string, bool or DateTime.</summary>
	internal sealed class FormulaEvaluator
	{
		private readonly string mText;
		private readonly Func<string, int, object> mResolve;
		private readonly int mDepth;
		private int mPos;

		internal FormulaEvaluator(string text, Func<string, int, object> resolve, int depth)
		{
			if (depth > 32) throw new InvalidOperationException("Circular reference");
			mText = text;
			mResolve = resolve;
			mDepth = depth;
		}

		internal object Evaluate()
		{
			object value = Comparison();
			Skip();
			if (mPos < mText.Length) throw new FormatException("Unexpected '" + mText[mPos] + "'");
			return value;
		}

		private void Skip() { while (mPos < mText.Length && char.IsWhiteSpace(mText[mPos])) mPos++; }

		private bool Take(string token)
		{
			Skip();
			if (string.Compare(mText, mPos, token, 0, token.Length, StringComparison.Ordinal) != 0) return false;
			mPos += token.Length;
			return true;
		}

		private object Comparison()
		{
			object left = Concat();
			while (true)
			{
				string op = new[] { "<>", "<=", ">=", "=", "<", ">" }.FirstOrDefault(Take);
				if (op == null) return left;
				object right = Concat();
				int order = left is string || right is string ? string.Compare(Text(left), Text(right), StringComparison.CurrentCultureIgnoreCase) : Number(left).CompareTo(Number(right));
				switch (op)
				{
					case "=": left = order == 0; break;
					case "<>": left = order != 0; break;
					case "<": left = order < 0; break;
					case ">": left = order > 0; break;
					case "<=": left = order <= 0; break;
					default: left = order >= 0; break;
				}
			}
		}

		private object Concat()
		{
			object left = Additive();
			while (Take("&")) left = Text(left) + Text(Additive());
			return left;
		}

		private object Additive()
		{
			object left = Term();
			while (true)
			{
				if (Take("+")) left = Number(left) + Number(Term());
				else if (Take("-")) left = Number(left) - Number(Term());
				else return left;
			}
		}

		private object Term()
		{
			object left = Power();
			while (true)
			{
				if (Take("*")) left = Number(left) * Number(Power());
				else if (Take("/"))
				{
					double divisor = Number(Power());
					// A zero divisor throws in this stub, so the builder shows the exception
					// message. The real Infragistics calc engine returns a #DIV/0! error value
					// instead.
					if (divisor == 0) throw new DivideByZeroException();
					left = Number(left) / divisor;
				}
				else return left;
			}
		}

		private object Power()
		{
			object left = Unary();
			while (Take("^")) left = Math.Pow(Number(left), Number(Unary()));
			return left;
		}

		private object Unary()
		{
			if (Take("-")) return -Number(Unary());
			if (Take("+")) return Number(Unary());
			object value = Primary();
			if (Take("%")) value = Number(value) / 100;
			return value;
		}

		private object Primary()
		{
			Skip();
			if (mPos >= mText.Length) throw new FormatException("Formula ends early");
			char c = mText[mPos];
			if (Take("("))
			{
				object inner = Comparison();
				if (!Take(")")) throw new FormatException("')' expected");
				return inner;
			}
			if (c == '"')
			{
				int end = mText.IndexOf('"', mPos + 1);
				if (end < 0) throw new FormatException("Unclosed text");
				string text = mText.Substring(mPos + 1, end - mPos - 1);
				mPos = end + 1;
				return text;
			}
			if (c == '[')
			{
				int end = mText.IndexOf(']', mPos);
				if (end < 0) throw new FormatException("']' expected");
				string name = mText.Substring(mPos + 1, end - mPos - 1);
				mPos = end + 1;
				return mResolve(name, mDepth);
			}
			if (char.IsDigit(c) || c == '.')
			{
				int start = mPos;
				while (mPos < mText.Length && (char.IsDigit(mText[mPos]) || mText[mPos] == '.' || mText[mPos] == 'E' || mText[mPos] == 'e'
					|| (mText[mPos] == '-' || mText[mPos] == '+') && (mText[mPos - 1] == 'E' || mText[mPos - 1] == 'e'))) mPos++;
				return double.Parse(mText.Substring(start, mPos - start), CultureInfo.InvariantCulture);
			}
			if (char.IsLetter(c))
			{
				int start = mPos;
				while (mPos < mText.Length && (char.IsLetterOrDigit(mText[mPos]) || mText[mPos] == '_')) mPos++;
				string name = mText.Substring(start, mPos - start).ToLowerInvariant();
				List<object> args = new List<object>();
				if (Take("("))
				{
					if (!Take(")"))
					{
						do args.Add(Comparison()); while (Take(","));
						if (!Take(")")) throw new FormatException("')' expected");
					}
				}
				return Call(name, args);
			}
			throw new FormatException("Unexpected '" + c + "'");
		}

		private static object Call(string name, List<object> a)
		{
			switch (name)
			{
				case "true": return true;
				case "false": return false;
				case "pi": return Math.PI;
				case "abs": return Math.Abs(Number(a[0]));
				case "sqrt": return Math.Sqrt(Number(a[0]));
				case "int": return Math.Floor(Number(a[0]));
				case "mod": return Number(a[0]) % Number(a[1]);
				case "round": return Math.Round(Number(a[0]), a.Count > 1 ? (int)Number(a[1]) : 0, MidpointRounding.AwayFromZero);
				case "min": return a.Select(Number).Min();
				case "max": return a.Select(Number).Max();
				case "sum": return a.Select(Number).Sum();
				case "average": return a.Select(Number).Average();
				case "if": return Bool(a[0]) ? a[1] : (a.Count > 2 ? a[2] : false);
				case "and": return a.All(Bool);
				case "or": return a.Any(Bool);
				case "not": return !Bool(a[0]);
				case "date": return new DateTime((int)Number(a[0]), (int)Number(a[1]), (int)Number(a[2]));
				case "concatenate": return string.Concat(a.Select(Text));
				case "upper": return Text(a[0]).ToUpper(CultureInfo.CurrentCulture);
				case "lower": return Text(a[0]).ToLower(CultureInfo.CurrentCulture);
				case "len": return (double)Text(a[0]).Length;
				// Only the functions above exist in this stub, and any other name throws. The real
				// Infragistics calc engine has a far larger function library.
				default: throw new FormatException("Unknown function " + name);
			}
		}

		private static double Number(object value)
		{
			switch (value)
			{
				case double d: return d;
				case bool b: return b ? 1 : 0;
				case DateTime t: return t.ToOADate();
				case string s: return s.Length == 0 ? 0 : double.Parse(s, CultureInfo.CurrentCulture);
				default: return Convert.ToDouble(value, CultureInfo.CurrentCulture);
			}
		}

		private static bool Bool(object value) => value is bool b ? b : Number(value) != 0;
		private static string Text(object value) => value is double d ? d.ToString(CultureInfo.CurrentCulture) : value?.ToString() ?? "";
	}
}
