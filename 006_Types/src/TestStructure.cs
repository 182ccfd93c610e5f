/*
 * Checks Microsoft.Xna.Framework math types (Matrix, Quaternion, Vector2/3/4) against the types
 * from TestMatrix, TestQuaternion and the TestVector namespaces, and keeps a tally of the outcomes
 * in three static counters. The caller is expected to call starttests, then any number of check
 * calls, then endtests, which prints the totals. Each check prints its description followed by a
 * verdict, and on failure it also prints both values and their difference. The nested term, expr,
 * symat and quat classes form a small symbolic algebra over integer-weighted products of string
 * symbols. They can print polynomial expressions for matrix products, determinants and quaternion
 * products.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using TestQuaternion;
using Microsoft.Xna.Framework;
using TestVector3;
using TestVector2;
using TestVector4;
using TestMatrix = Seldario.Framework.Types;

class TestStructure
{
    /// <summary>
    /// Shared tallies for every check overload. Each check call adds one to exactly one of them,
    /// and starttests resets all three.
    /// </summary>
    public static int perfectcount, okcount, notokcount;

	private void println ()
	{
		  Console.WriteLine ();
	}
	
	private void print (string m)
	{
		Console.Write (m);
	}

	private void println (string m)
	{
		print (m);
		println();
	}

	/// <summary>
	/// Formats with eight decimals and left-pads to 11 characters behind a space, so the columns
	/// line up. For example, 1.5f gives "1.50000000", padded to " 1.50000000", so the result has
	/// two leading spaces. Wider values are not truncated, and they push the row out of line.
	/// </summary>
	public static string right(float v)
	{
		return " " + v.ToString("f8").PadLeft(11);
	}
		
	public static void showmatrix (Matrix mat)
	{ 
		Console.WriteLine("    " + right(mat.M11) + right(mat.M12) + right(mat.M13) + right(mat.M14));
		Console.WriteLine("    " + right(mat.M21) + right(mat.M22) + right(mat.M23) + right(mat.M24));
		Console.WriteLine("    " + right(mat.M31) + right(mat.M32) + right(mat.M33) + right(mat.M34));
		Console.WriteLine("    " + right(mat.M41) + right(mat.M42) + right(mat.M43) + right(mat.M44));
	}

	/// <summary>
	/// Uses the same layout as the Xna overload so the "Standard" and "New" printouts can be read
	/// side by side.
	/// </summary>
	public static void showmatrix (TestMatrix.Matrix mat)
	{ 
		Console.WriteLine("    " + right(mat.M11) + right(mat.M12) + right(mat.M13) + right(mat.M14));
		Console.WriteLine("    " + right(mat.M21) + right(mat.M22) + right(mat.M23) + right(mat.M24));
		Console.WriteLine("    " + right(mat.M31) + right(mat.M32) + right(mat.M33) + right(mat.M34));
		Console.WriteLine("    " + right(mat.M41) + right(mat.M42) + right(mat.M43) + right(mat.M44));
	}
	
	
	public static float abs(float a)
	{
		if(a < 0)
			return -a;
		return a;
	}
	
	/// <summary>
	/// Uses an absolute tolerance of 1e-5, not a relative one. Both branches apply the same
	/// threshold to the gap between a and b. For example, a=0.5 and b=0.500004 gives a gap of 4e-6,
	/// so the result is false. When either value is NaN, every comparison is false, so the method
	/// returns false.
	/// </summary>
	public static bool differ(float a, float b)
	{
		float e = 1E-5f;
				
			if(a == 0)
			{
				if(abs(b) > e)
					return true;
			}
			else
			{
				if(abs(a-b) > e)
					return true;
			}
		return false;
	}
		
	/// <summary>
	/// perfect means within tolerance with identical ToString text, ok means within tolerance but
	/// the text differs, and different means at least one component is outside tolerance.
	/// </summary>
	public enum comparison { perfect, ok, different };
	
	/// <summary>
	/// All sixteen elements must pass differ before the text is compared. The text of two different
	/// types must match character for character to count as perfect.
	/// </summary>
	public static comparison compare(Microsoft.Xna.Framework.Matrix M, TestMatrix.Matrix m)
	{
		if(differ(M.M11, m.M11) || differ(M.M12, m.M12) || differ(M.M13, m.M13) || differ(M.M14, m.M14) ||
			differ(M.M21, m.M21) || differ(M.M22, m.M22) || differ(M.M23, m.M23) || differ(M.M24, m.M24) ||
			differ(M.M31, m.M31) || differ(M.M32, m.M32) || differ(M.M33, m.M33) || differ(M.M34, m.M34) ||
			differ(M.M41, m.M41) || differ(M.M42, m.M42) || differ(M.M43, m.M43) || differ(M.M44, m.M44))
				return comparison.different;

			if(M.ToString() != m.ToString())
				return comparison.ok;

		return comparison.perfect;
	}

	/// <summary>
	/// Both arguments are the same type so check can pass a negated quaternion here when testing
	/// for a sign flip.
	/// </summary>
	public static comparison compare(Microsoft.Xna.Framework.Quaternion Q, Microsoft.Xna.Framework.Quaternion q)
	{
		if(differ(Q.W, q.W) || differ(Q.X, q.X) || differ(Q.Y, q.Y) || differ(Q.Z, q.Z))
				return comparison.different;

			if(Q.ToString() != q.ToString())
				return comparison.ok;

		return comparison.perfect;
	}
		
	public static comparison compare(Microsoft.Xna.Framework.Quaternion Q, TestQuaternion.Quaternion q)
	{
		if(differ(Q.W, q.W) || differ(Q.X, q.X) || differ(Q.Y, q.Y) || differ(Q.Z, q.Z))
				return comparison.different;

			if(Q.ToString() != q.ToString())
				return comparison.ok;

		return comparison.perfect;
	}
	
	public static comparison compare(Microsoft.Xna.Framework.Vector3 V, Microsoft.Xna.Framework.Vector3 v)
	{
		if(differ(V.X, v.X) || differ(V.Y, v.Y) || differ(V.Z, v.Z))
				return comparison.different;

			if(V.ToString() != v.ToString())
				return comparison.ok;

		return comparison.perfect;
	}

	public static comparison compare(Microsoft.Xna.Framework.Vector3 V, TestVector3.Vector3 v)
	{
		if(differ(V.X, v.X) || differ(V.Y, v.Y) || differ(V.Z, v.Z))
				return comparison.different;

			if(V.ToString() != v.ToString())
				return comparison.ok;

		return comparison.perfect;
	}

	public static comparison compare(Microsoft.Xna.Framework.Vector2 V, TestVector2.Vector2 v)
	{
		if(differ(V.X, v.X) || differ(V.Y, v.Y))
				return comparison.different;

			if(V.ToString() != v.ToString())
				return comparison.ok;

		return comparison.perfect;
	}
	
	public static comparison compare(Microsoft.Xna.Framework.Vector4 V, TestVector4.Vector4 v)
	{
		if(differ(V.X, v.X) || differ(V.Y, v.Y) || differ(V.Z, v.Z) || differ(V.W, v.W))
				return comparison.different;

			if(V.ToString() != v.ToString())
				return comparison.ok;

		return comparison.perfect;
	}

	/// <summary>
	/// Tries three matches in turn: m itself, then -m, then m rescaled so its M44 equals M.M44. For
	/// example, if M.M44=2 and m.M44=1, m is multiplied by 2 and then divided by 1. The M44 zero
	/// guard skips the rescale instead of dividing by zero. A flipped or scaled match with
	/// identical text still counts as perfect.
	/// </summary>
	public static void check(string desc, Microsoft.Xna.Framework.Matrix M, TestMatrix.Matrix m)
	{
		Console.Write(desc);

			switch(compare(M, m))
			{
			case comparison.different:
				switch(compare(M, -m))
				{
				case comparison.different:
					switch(M.M44 == 0 || m.M44 == 0 ? comparison.different : compare(M, m * M.M44/m.M44))
					{
					case comparison.different:
						Console.WriteLine(" different");
						Console.WriteLine("Standard");
						showmatrix(M);
						Console.WriteLine("New");
						showmatrix(m);
						Console.WriteLine("Difference");
						// Subtraction needs two Xna matrices, so m is copied into one element by
						// element.
						showmatrix(M - new Microsoft.Xna.Framework.Matrix(m.M11, m.M12, m.M13, m.M14, m.M21, m.M22, m.M23, m.M24, m.M31, m.M32, m.M33, m.M34, m.M41, m.M42, m.M43, m.M44));
						++notokcount;
						break;
						
					case comparison.ok:
						Console.WriteLine(" scaled ok");
						++okcount;
						break;
						
					case comparison.perfect:
						Console.WriteLine(" scaled");
						++perfectcount;
						break;

					}
					break;

				case comparison.ok:
					Console.WriteLine(" flipped ok");
					++okcount;
					break;

				case comparison.perfect:
					Console.WriteLine(" flipped");
					++perfectcount;
					break;
					
				}
				break;

			case comparison.ok:
				Console.WriteLine(" ok");
				++okcount;
				break;

			case comparison.perfect:
				Console.WriteLine(" perfect");
				++perfectcount;
				break;
			}
	}
	
	/// <summary>
	/// Unlike the other overloads, the description is written only after the tolerance test, so a
	/// failure prints description and verdict on one line. The perfect and ok verdicts depend on
	/// the default float formatting of each value.
	/// </summary>
	public static void check(string desc, float F, float f)
	{
		if(differ(F,f))
		{
			Console.WriteLine(desc + " different");
			Console.WriteLine("Standard " + F);
			Console.WriteLine("New " + f);
			Console.WriteLine("Difference " + (F - f));
			++notokcount;
			return;
		}
		
		Console.Write(desc);
		if(F.ToString() != f.ToString())
		{
			Console.WriteLine(" ok");
			++okcount;
		}
		else
		{
			Console.WriteLine(" perfect");
			++perfectcount;
		}
	}
	
	/// <summary>
	/// Integers are compared exactly, so there is no ok outcome.
	/// </summary>
	public static void check(string desc, int F, int f)
	{
		if(F != f)
		{
			Console.WriteLine(desc + " different");
			Console.WriteLine("Standard " + F);
			Console.WriteLine("New " + f);
			Console.WriteLine("Difference " + (F - f));
			++notokcount;
			return;
		}
		
		Console.WriteLine(desc + " perfect");
		++perfectcount;
	}
	
	public static void check(string desc, bool B, bool b)
	{
		if(B != b)
		{
			Console.WriteLine(desc + " different");
			Console.WriteLine("Standard " + B);
			Console.WriteLine("New " + b);
			++notokcount;
			return;
		}
		
		Console.WriteLine(desc + " perfect");
		++perfectcount;
	}
	
	/// <summary>
	/// Equality is ordinal string equality. The &lt;&lt; &gt;&gt; markers make leading and trailing
	/// whitespace visible in the printout.
	/// </summary>
	public static void check(string desc, string STR, string str)
	{
		if(STR != str)
		{
			Console.WriteLine(desc + " different");
			Console.WriteLine("Standard <<" + STR + ">>");
			Console.WriteLine("New <<" + str + ">>");
			++notokcount;
			return;
		}
		
		Console.WriteLine(desc + " perfect");
		++perfectcount;
	}


	/// <summary>
	/// q and -q describe the same rotation, so a match after negation is accepted as "flipped"
	/// rather than as a failure. Unlike the matrix check, no rescaling is tried.
	/// </summary>
	public static void check(string desc, Microsoft.Xna.Framework.Quaternion Q, Microsoft.Xna.Framework.Quaternion q)
	{
		Console.Write(desc);
		
		switch(compare(Q, q))
		{
		case comparison.different:
			switch(compare(Q, -q))
			{
			case comparison.different:
					Console.WriteLine(" different");
					Console.WriteLine("Standard " + Q.ToString());
					Console.WriteLine("New " + q.ToString());
					Console.WriteLine("Difference " + (Q - q).ToString());
					++notokcount;
				break;
				
			case comparison.ok:
					Console.WriteLine(" flipped ok");
					++okcount;
				break;
				
			case comparison.perfect:
					Console.WriteLine(" flipped");
					++perfectcount;
				break;
				
			}
			break;

		case comparison.ok:
			Console.WriteLine(" ok");
			++okcount;
			break;

		case comparison.perfect:
			Console.WriteLine(" perfect");
			++perfectcount;
			break;
		}
	}
	
	public static void check(string desc, Microsoft.Xna.Framework.Quaternion Q, TestQuaternion.Quaternion q)
	{
		Console.Write(desc);
		
		switch(compare(Q, q))
		{
		case comparison.different:
			switch(compare(Q, -q))
			{
			case comparison.different:
					Console.WriteLine(" different");
					Console.WriteLine("Standard " + Q.ToString());
					Console.WriteLine("New " + q.ToString());
					// The Xna constructor takes X, Y, Z, W in that order, so q is copied in that
					// order before subtracting.
					Console.WriteLine("Difference " + (Q - new Microsoft.Xna.Framework.Quaternion(q.X,q.Y,q.Z,q.W)).ToString());
					++notokcount;
				break;
				
			case comparison.ok:
					Console.WriteLine(" flipped ok");
					++okcount;
				break;
				
			case comparison.perfect:
					Console.WriteLine(" flipped");
					++perfectcount;
				break;
				
			}
			break;

		case comparison.ok:
			Console.WriteLine(" ok");
			++okcount;
			break;

		case comparison.perfect:
			Console.WriteLine(" perfect");
			++perfectcount;
			break;
		}
	}
	
	/// <summary>
	/// Vectors get no flip step, so a negated vector counts as different.
	/// </summary>
	public static void check(string desc, Microsoft.Xna.Framework.Vector3 V, Microsoft.Xna.Framework.Vector3 v)
	{
		Console.Write(desc);
		
		switch(compare(V, v))
		{
		case comparison.different:
				Console.WriteLine(" different");
				Console.WriteLine("Standard " + V.ToString());
				Console.WriteLine("New " + v.ToString());
				Console.WriteLine("Difference " + (V - v).ToString());
				++notokcount;
			break;

		case comparison.ok:
			Console.WriteLine(" ok");
			++okcount;
			break;

		case comparison.perfect:
			Console.WriteLine(" perfect");
			++perfectcount;
			break;
		}
	}


	public static void check(string desc, Microsoft.Xna.Framework.Vector3 V, TestVector3.Vector3 v)
	{
		Console.Write(desc);
		
		switch(compare(V, v))
		{
		case comparison.different:
				Console.WriteLine(" different");
				Console.WriteLine("Standard " + V.ToString());
				Console.WriteLine("New " + v.ToString());
				Console.WriteLine("Difference " + (V - new Microsoft.Xna.Framework.Vector3(v.X,v.Y,v.Z)).ToString());
				++notokcount;
			break;

		case comparison.ok:
			Console.WriteLine(" ok");
			++okcount;
			break;

		case comparison.perfect:
			Console.WriteLine(" perfect");
			++perfectcount;
			break;
		}
	}

	public static void check(string desc, Microsoft.Xna.Framework.Vector4 V, TestVector4.Vector4 v)
	{
		Console.Write(desc);
		
		switch(compare(V, v))
		{
		case comparison.different:
				Console.WriteLine(" different");
				Console.WriteLine("Standard " + V.ToString());
				Console.WriteLine("New " + v.ToString());
				Console.WriteLine("Difference " + (V - new Microsoft.Xna.Framework.Vector4(v.X,v.Y,v.Z,v.W)).ToString());
				++notokcount;
			break;

		case comparison.ok:
			Console.WriteLine(" ok");
			++okcount;
			break;

		case comparison.perfect:
			Console.WriteLine(" perfect");
			++perfectcount;
			break;
		}
	}

	public static void check(string desc, Microsoft.Xna.Framework.Vector2 V, TestVector2.Vector2 v)
	{
		Console.Write(desc);
		
		switch(compare(V, v))
		{
		case comparison.different:
				Console.WriteLine(" different");
				Console.WriteLine("Standard " + V.ToString());
				Console.WriteLine("New " + v.ToString());
				Console.WriteLine("Difference " + (V - new Microsoft.Xna.Framework.Vector2(v.X,v.Y)).ToString());
				++notokcount;
			break;

		case comparison.ok:
			Console.WriteLine(" ok");
			++okcount;
			break;

		case comparison.perfect:
			Console.WriteLine(" perfect");
			++perfectcount;
			break;
		}
	}	


	public static void starttests()
	{
		notokcount = okcount = perfectcount = 0;
	}
	
	public static void endtests()
	{
		Console.WriteLine("Total tests = " + (perfectcount + okcount + notokcount) + ", perfect = " + perfectcount + 
			", ok = " + okcount + 
			", failures = " + notokcount);
	}

	/// <summary>
	/// A product of an integer multiplier and a list of symbol strings. The factors are re-sorted
	/// after every construction and multiplication, so b*a and a*b end up with the same list [a,
	/// b].
	/// </summary>
	public class term : IComparable<term>
	{
		public int multiplier;
		public List<string> factors;
		public term()
		{
			multiplier = 1;
			factors = new List<string>();
		}

		/// <summary>
		/// Accepts only the characters 0 to 9. An empty string returns true with n = 0, so the term
		/// "-" becomes the constant 0.
		/// </summary>
		static bool isnumber(string st, out int n)
		{
			n = 0;
			int i = 0;
			while(i < st.Length)
			{
				if(st[i] < '0' || st[i] > '9') return false;
				n = n * 10 + (st[i] - '0');
				++i;
			}
			return true;
		}

		/// <summary>
		/// Clearing the factors of a zero term makes every zero term the plain constant 0. The sort
		/// uses the default string comparison.
		/// </summary>
		void simplify()
		{
			if(multiplier == 0) factors.Clear();
			factors.Sort();
		}
		
		/// <summary>
		/// "-a" gives multiplier -1 with factor a, "12" gives the constant 12, and "2a" is not all
		/// digits, so it becomes one factor named "2a". Multi-letter strings are never split. An
		/// empty string throws at F[0].
		/// </summary>
		public term(string F)
		{
			factors = new List<string>();
			multiplier = 1;
			if(F[0] == '-')
			{
				multiplier = -1;
				F = F.Substring(1);
			}
				
			int n;
			if(isnumber(F, out n)) multiplier *= n;
			else factors.Add(F);
				
			simplify();
		}
		
		/// <summary>
		/// Multiplying by the constant -1 builds a new term, so the operand is left unchanged.
		/// </summary>
		public static term operator - (term only)
		{
			return new term("-1") * only;
		}
		
		/// <summary>
		/// Concatenates the factors and multiplies the multipliers. For example, (-2·a)*(3·b) gives
		/// -6·[a, b]. A repeated symbol stays repeated, so a*a gives [a, a], which prints as "a *
		/// a".
		/// </summary>
		public static term operator *(term left, term right)
		{
			term R = new term();
			foreach(string s in left.factors)
				R.factors.Add(s);
			foreach(string st in right.factors)
				R.factors.Add(st);
			R.multiplier = left.multiplier * right.multiplier;
			R.simplify();
			return R;
		}

		public bool isnegative
		{
			get
			{
				return multiplier < 0;
			}
		}

		public bool isconstant
		{
			get
			{
				return factors.Count == 0;
			}
		}
		
		public bool iszero
		{
			get
			{
				return multiplier == 0;
			}
		}
		
		/// <summary>
		/// Throws when the term still has symbol factors.
		/// </summary>
		public int constantvalue
		{
			get
			{
				if(!isconstant) throw new Exception("term not constant");
				return multiplier;
			}
		}

		/// <summary>
		/// Prints only the magnitude, because expr.ToString writes the sign. A multiplier of 1 is
		/// omitted, so -3·[a, b] prints "3 * a * b" and the constant -5 prints "5".
		/// </summary>
		public override string ToString()
		{
			string R = "";
			int n = multiplier;
			
			if(isnegative) n = -multiplier;
			
			if(isconstant)
			{
				R = n.ToString();
				return R;
			}
			if(n > 1)
			{
				R += n.ToString();
			}
			foreach(string s in factors)
			{
				if(R != "") R += " * ";
				R += s;
			}
			return R;
		}
	
		/// <summary>
		/// Constants sort first, then terms with fewer factors, then terms compared factor by
		/// factor. The multiplier is ignored, so 0 means "like terms", which is what expr.simplify
		/// relies on to merge them. A null other puts this term after it unless this term is also
		/// constant.
		/// </summary>
		public int CompareTo(term other)
		{
			if(factors.Count == 0) return (other != null && other.factors.Count == 0) ? 0 : -1;
			if(other == null || other.factors.Count == 0) return 1;
			if(factors.Count < other.factors.Count) return -1;
			if(factors.Count > other.factors.Count) return 1;
			string[] A = factors.ToArray();
			string[] B = other.factors.ToArray();
			for(int i = 0; i < factors.Count; ++i)
			{
				if(A[i].CompareTo(B[i]) < 0) return -1;
				if(A[i].CompareTo(B[i]) > 0) return 1;
			}
			return 0;
		}
	}
	
	/// <summary>
	/// A sum of terms. An expr built by the default constructor has no terms and prints "0".
	/// </summary>
	public class expr 
	{
		public List<term> terms;

		public expr()
		{
			terms = new List<term>();
		}
		
		public expr(string E)
		{
			terms = new List<term>();
			terms.Add(new term(E));
		}

		/// <summary>
		/// Sorting puts like terms next to each other, and each run is then merged by adding the
		/// multipliers. For example, a + 2a - 3a sums to 0 and is dropped, leaving only the
		/// constant 0. The first term of a run is copied through a multiplication by 1 because
		/// operator + shares term objects between exprs. Summing into the original would change
		/// those other exprs too.
		/// </summary>
		void simplify()
		{
			terms.Sort();
			
			List<term> result = new List<term>();

			term[] A = terms.ToArray();
			
			for(int i = 0; i < A.Length; )
			{
				if(A[i].iszero)
				{
					++i;
					continue;
				}
				term c = new term("1") * A[i];
				
				int j = i+ 1;
				while(j < A.Length && c.CompareTo(A[j]) == 0)
				{
					c.multiplier += A[j].multiplier;
					++j;
				}
				i = j;
				
				if(!c.iszero) result.Add(c);
			}
			
			if(result.Count == 0) result.Add(new term("0"));
			
			terms = result;
		}

		/// <summary>
		/// Distributes every left term over every right term, then simplifies. For example, (a +
		/// b)*(a - b) gives a*a - a*b + b*a - b*b, where the ab terms cancel, and it prints "a * a
		/// - b * b".
		/// </summary>
		public static expr operator *(expr left, expr right)
		{
			expr R = new expr();

			foreach(term l in left.terms)
				foreach(term r in right.terms)
					R.terms.Add(l * r);
					
			R.simplify();
			return R;
		}
		
		/// <summary>
		/// Adds the same term objects rather than copies, so the result shares them with both
		/// operands.
		/// </summary>
		public static expr operator +(expr left, expr right)
		{
			expr R = new expr();
			
			foreach(term l in left.terms)
					R.terms.Add(l);
			foreach(term r in right.terms)
					R.terms.Add(r);

			R.simplify();
			return R;
		}
	
		/// <summary>
		/// Unary minus creates new terms for the right side, so the right operand's terms are never
		/// shared with the result.
		/// </summary>
		public static expr operator -(expr left, expr right)
		{
			expr R = new expr();
			
			foreach(term l in left.terms)
					R.terms.Add(l);
			foreach(term r in right.terms)
					R.terms.Add(- r);

			R.simplify();
			return R;
		}
		
		/// <summary>
		/// Terms print in sorted order. A negative first term gives a leading " - ", so -a + b
		/// prints " - a + b".
		/// </summary>
		public override string ToString()
		{
			
			string R = "";
			
			foreach(term t in terms)
			{
				if(t.iszero) continue;
				
				if(t.isnegative) R += " - ";
				else if(R != "") R += " + ";
				
				R += t.ToString();
			}
			
			if(R == "") R = "0";
			
			return R;
		}

	}

	/// <summary>
	/// A matrix of exprs indexed [row, column].
	/// </summary>
	public class symat
	{
		public expr[,] data;
		
		public symat()
		{
			data = null;
		}
		public symat(expr[,] d)
		{
			data = d;
		}
		
		/// <summary>
		/// Builds each cell as a row-by-column sum that starts from the constant 0. It throws when
		/// the left column count differs from the right row count.
		/// </summary>
		public static symat operator * (symat left, symat right)
		{
			int r = left.data.GetLength(0);
			int c = right.data.GetLength(1);
			int l = left.data.GetLength(1);
			if(l != right.data.GetLength(0)) throw new Exception("Matrix multiplication not possible");
			symat result = new symat();
			result.data = new expr[r,c];
			
			for(int row = 0; row < r; ++row)
				for(int col = 0; col < c; ++col)
				{
					expr e = new expr("0");
					for(int i = 0; i < l; ++i)
						e += left.data[row,i] * right.data[i,col];
					result.data[row,col] = e;
				}
				
			return result;
		}
		
		/// <summary>
		/// The result shares the expr objects of the source instead of copying them.
		/// </summary>
		public symat transpose()
		{
			symat result = new symat();
			result.data = new expr[data.GetLength (1), data.GetLength(0)];
			for(int row = 0; row < data.GetLength (1); ++row)
				for(int col = 0; col < data.GetLength(0); ++col)
					result.data[row,col] = data[col,row];
			return result;
		}
		
		/// <summary>
		/// Returns a copy without row r, and r must be a valid row index. Together with elimcol it
		/// builds the minors that det expands.
		/// </summary>
		public symat elimrow(int r)
		{
			symat result = new symat(new expr[data.GetLength(0) - 1, data.GetLength(1)]);
			
			int n = 0, m = 0;
			
			while(n < data.GetLength(0))
			{
				if(n == r) 
				{
					++n;
					continue;
				}
				for(int i = 0; i < data.GetLength(1); ++i)
					result.data[m,i] = data[n,i];
				++m;
				++n;
			}
			
			return result;
		}
		
		public symat elimcol(int c)
		{
			symat result = new symat(new expr[data.GetLength(0), data.GetLength(1) - 1]);
			
			int n = 0, m = 0;
			
			while(n < data.GetLength(1))
			{
				if(n == c) 
				{
					++n;
					continue;
				}
				for(int i = 0; i < data.GetLength(0); ++i)
					result.data[i, m] = data[i,n];
				++m;
				++n;
			}
			
			return result;
		}
	
		/// <summary>
		/// Uses cofactor expansion along the first row, adding even columns and subtracting odd
		/// ones. It assumes a square matrix, and the recursion grows factorially with size. For
		/// [[a, b], [c, d]] it gives a*d - b*c, printed as "a * d - b * c".
		/// </summary>
		public expr det()
		{
			expr d = new expr();
			
			for(int i = 0; i < data.GetLength(1); ++i)
			{
				if(data.GetLength(1) == 1) d += data[0, i];
				else if(i % 2 == 0) d += data[0, i] * elimrow(0).elimcol(i).det();
				else d -= data[0, i] * elimrow(0).elimcol(i).det();
			}
			
			return d;
		}
		
		/// <summary>
		/// Writes one "Mij = expr," line per element, using 1-based indices, row by row, each
		/// ending in CRLF.
		/// </summary>
		public override string ToString()
		{
			string s = "";
			
			for(int i = 0; i < data.GetLength(0); ++i) 
			{
				for(int j = 0; j < data.GetLength(1); ++j)
				{
					s = s + "   M" + (i+1) + (j+1) + " = " + data[i,j] + ",\r\n";
				}
			}
			return s;
		}
	
		/// <summary>
		/// Prints a 2x2 and a 3x3 matrix of single-letter symbols together with their symbolic
		/// determinants.
		/// </summary>
		public static string Test() 
		{
			string s = "";
			symat m1, m2;
	
			expr[,] d = new expr[2,2];
			d[0,0] = new expr("a");
			d[0,1] = new expr("b");
			d[1,0] = new expr("c");
			d[1,1] = new expr("d");
			m1 = new symat(d);
			
			s += "Test matrix\r\n";
			s += m1 + "\r\n";
			s += m1.det() + "\r\n";

			d = new expr[3,3];
			d[0,0] = new expr("a");
			d[0,1] = new expr("b");
			d[0,2] = new expr("c");
			d[1,0] = new expr("d");
			d[1,1] = new expr("e");
			d[1,2] = new expr("f");
			d[2,0] = new expr("g");
			d[2,1] = new expr("h");
			d[2,2] = new expr("i");
			m2 = new symat(d);
			
			s += "Test matrix\r\n";
			s += m2 + "\r\n";
			s += m2.det() + "\r\n";
			
			return s;
		}
	}

	/// <summary>
	/// The quaternion components are held as exprs. The constructor takes w first.
	/// </summary>
	public class quat
	{
		private expr w, x, y, z;
		
		public quat(expr pw, expr px, expr py, expr pz)
		{
			w = pw;
			x = px;
			y = py;
			z = pz;
		}
		public override string ToString()
		{
			return "[" + w + ", " + x + ", " + y + ", " + z + "]";
		}
		
		/// <summary>
		/// Hamilton product L*R. Swapping the operands changes the signs of the cross-product
		/// parts, so the operand order matters.
		/// </summary>
		public static quat operator *(quat L, quat R)
		{
			expr _x = L.w * R.x + L.x * R.w + L.y * R.z - L.z * R.y;
			expr _w = L.w * R.w - L.x * R.x - L.y * R.y - L.z * R.z;
			expr _y = L.w * R.y + L.y * R.w - L.x * R.z + L.z * R.x;
			expr _z = L.w * R.z + L.z * R.w + L.x * R.y - L.y * R.x;

			
			return new quat(_w, _x, _y, _z);
		}
		
		public static quat operator *(expr e, quat q)
		{
			return new quat(e * q.w,e * q.x,e * q.y,e * q.z);
		}
		
		public static quat operator +(quat L, quat R)
		{
			return new quat(L.w + R.w, L.x + R.x, L.y + R.y, L.z + R.z);
		}
		
		/// <summary>
		/// Returns the conjugate by multiplying x, y and z by the constant -1. The w component is
		/// shared with the original rather than copied.
		/// </summary>
		public quat comp()
		{
			expr f = new expr("-1");
			return new quat(w, f*x, f*y, f*z);
		}
		
	}
	

}
