/*
 * Defines three exception types that derive from ERuntimeError, one that derives directly from
 * Exception, and an internal factory that opens and closes Borland.Delphi.Text records with
 * StreamReader and StreamWriter. Each outer type's static constructor forces the
 * Delphi.Units.System class constructor to run, and each nested metaclass's static constructor
 * forces its outer type's, so touching any of them initializes the unit first. Every nested class
 * is a metaclass with one shared instance: it stores the instance type handle, for the runtime
 * errors also a parent metaclass, and creates instances through virtual CreateInstance methods
 * that mirror the constructors.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.IO;

namespace Borland.Delphi
{
	[TUnitNameAttribute("Borland.Delphi.System")]
	public class EEndOfFile : ERuntimeError
	{
		/// <summary>
		/// RunClassConstructor runs the unit's static initialization at most once, so the many
		/// types that call it share one initialization; here it precedes any use of this exception.
		/// </summary>
		static EEndOfFile()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Delphi.Units.System).TypeHandle);
		}
		
		public EEndOfFile(): base()
		{
		}
		
		public EEndOfFile(string message): base(message)
		{
		}
		
		public EEndOfFile(string message, Exception innerException): base(message, innerException)
		{
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class EndOfFileClass : ERuntimeError.RuntimeErrorClass
		{
			public static EndOfFileClass EndOfFileClassInstance = new EndOfFileClass();
			
			public EndOfFileClass()
			{
				// The type handle ties this metaclass to the exception it creates, and
				// FClassParent points at the ERuntimeError metaclass singleton so parent-class
				// queries walk that chain.
				FInstanceTypeHandle = typeof(EEndOfFile).TypeHandle;
				FClassParent = ERuntimeError.RuntimeErrorClass.RuntimeErrorClassInstance;
			}
			
			static EndOfFileClass()
			{
				// Chains initialization: this metaclass first runs EEndOfFile's class constructor,
				// which in turn runs the unit's.
				RuntimeHelpers.RunClassConstructor(typeof(EEndOfFile).TypeHandle);
			}
			
			/// <summary>
			/// Virtual factory methods let code holding only a metaclass build the matching
			/// exception; each maps to the constructor with the same parameters.
			/// </summary>
			public virtual object CreateInstance()
			{
				return new EEndOfFile();
			}
			
			public virtual object CreateInstance(string message)
			{
				return new EEndOfFile(message);
			}
			
			public virtual object CreateInstance(string message, Exception innerException)
			{
				return new EEndOfFile(message, innerException);
			}
		}
	}

	[TUnitNameAttribute("Borland.Delphi.System")]
	public class EDiskFull : ERuntimeError
	{
		static EDiskFull()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Delphi.Units.System).TypeHandle);
		}
		
		public EDiskFull(): base()
		{
		}
		
		public EDiskFull(string message): base(message)
		{
		}
		
		public EDiskFull(string message, Exception innerException): base(message, innerException)
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class EDiskFullClass : ERuntimeError.RuntimeErrorClass
		{
			public static EDiskFullClass EDiskFullClassInstance = new EDiskFullClass();
			
			public EDiskFullClass()
			{
				FInstanceTypeHandle = typeof(EDiskFull).TypeHandle;
				// The parent is ERuntimeError's metaclass, not EEndOfFile's, so the three runtime
				// errors sit side by side under it.
				FClassParent = ERuntimeError.RuntimeErrorClass.RuntimeErrorClassInstance;
			}
			
			static EDiskFullClass()
			{
				RuntimeHelpers.RunClassConstructor(typeof(EDiskFull).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				return new EDiskFull();
			}
			
			public virtual object CreateInstance(string message)
			{
				return new EDiskFull(message);
			}
			
			public virtual object CreateInstance(string message, Exception innerException)
			{
				return new EDiskFull(message, innerException);
			}
		}
	}

	[TUnitNameAttribute("Borland.Delphi.System")]
	public class EInvalidInput : ERuntimeError
	{
		static EInvalidInput()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Delphi.Units.System).TypeHandle);
		}
		
		public EInvalidInput(): base()
		{
		}
		
		public EInvalidInput(string message): base(message)
		{
		}
		
		public EInvalidInput(string message, Exception innerException): base(message, innerException)
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class EInvalidInputClass : ERuntimeError.RuntimeErrorClass
		{
			public static EInvalidInputClass EInvalidInputClassInstance = new EInvalidInputClass();
			
			public EInvalidInputClass()
			{
				FInstanceTypeHandle = typeof(EInvalidInput).TypeHandle;
				FClassParent = ERuntimeError.RuntimeErrorClass.RuntimeErrorClassInstance;
			}
			
			static EInvalidInputClass()
			{
				RuntimeHelpers.RunClassConstructor(typeof(EInvalidInput).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				return new EInvalidInput();
			}
			
			public virtual object CreateInstance(string message)
			{
				return new EInvalidInput(message);
			}
			
			public virtual object CreateInstance(string message, Exception innerException)
			{
				return new EInvalidInput(message, innerException);
			}
		}
	}

	/// <summary>
	/// Unlike the three types above, this exception derives straight from Exception, and its nested
	/// metaclass derives from ObjectClass and sets no FClassParent.
	/// </summary>
	[TUnitNameAttribute("Borland.Delphi.System")]
	public class EClassDelegatorError : Exception
	{
		static EClassDelegatorError()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Delphi.Units.System).TypeHandle);
		}
		
		public EClassDelegatorError(): base()
		{
		}
		
		public EClassDelegatorError(string message): base(message)
		{
		}
		
		public EClassDelegatorError(string message, Exception innerException): base(message, innerException)
		{
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class EClassDelegatorErrorClass : ObjectClass
		{
			public static EClassDelegatorErrorClass EClassDelegatorErrorClassInstance = new EClassDelegatorErrorClass();
			
			public EClassDelegatorErrorClass()
			{
				FInstanceTypeHandle = typeof(EClassDelegatorError).TypeHandle;
			}
			
			static EClassDelegatorErrorClass()
			{
				RuntimeHelpers.RunClassConstructor(typeof(EClassDelegatorError).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				return new EClassDelegatorError();
			}
			
			public virtual object CreateInstance(string message)
			{
				return new EClassDelegatorError(message);
			}
			
			public virtual object CreateInstance(string message, Exception innerException)
			{
				return new EClassDelegatorError(message, innerException);
			}
		}
	}

	/// <summary>
	/// Text-file device used through ITextDeviceFactory: the object-style members forward to
	/// TObjectHelper, passing this for instance calls and the metaclass for class calls, while Open
	/// and Close manage the reader and writer stored on a Text record.
	/// </summary>
	internal class TextDeviceFactory : ITextDeviceFactory
	{
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ObjectClass))]
		public ObjectClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// Class-level calls take the metaclass as an explicit Self argument rather than an
		/// instance.
		/// </summary>
		[TMethodAttribute(EMethodKind.mkClassFunction|EMethodKind.mkClassProcedure)]
		public static string ClassName(TextDeviceFactory.TextDeviceFactoryClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethodAttribute(EMethodKind.mkClassFunction|EMethodKind.mkClassProcedure)]
		public static bool ClassNameIs(TextDeviceFactory.TextDeviceFactoryClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethodAttribute(EMethodKind.mkClassFunction|EMethodKind.mkClassProcedure)]
		[return: TAliasType(typeof(ObjectClass))]
		public static ObjectClass ClassParent(TextDeviceFactory.TextDeviceFactoryClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethodAttribute(EMethodKind.mkClassFunction|EMethodKind.mkClassProcedure)]
		public static Type ClassInfo(TextDeviceFactory.TextDeviceFactoryClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethodAttribute(EMethodKind.mkClassFunction|EMethodKind.mkClassProcedure)]
		public static bool InheritsFrom(TextDeviceFactory.TextDeviceFactoryClass Self, ObjectClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethodAttribute(EMethodKind.mkClassFunction|EMethodKind.mkClassProcedure)]
		public static MemberInfo MethodAddress(TextDeviceFactory.TextDeviceFactoryClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethodAttribute(EMethodKind.mkClassFunction|EMethodKind.mkClassProcedure)]
		public static string MethodName(TextDeviceFactory.TextDeviceFactoryClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TextDeviceFactory()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Delphi.Units.System).TypeHandle);
		}
		
		/// <summary>
		/// Open acts only when t.Mode is 55217, 55218 or 55219; otherwise it returns 0 and leaves t
		/// unchanged.
		/// </summary>
		public int Open(Borland.Delphi.Text t, ushort Mode)
		{
			int Result = 0;
			if (t.Mode == 55217 || t.Mode == 55218 || t.Mode == 55219)
			{
				// Mode 55217 reads: the reader decodes with the unit's AnsiEncoding unless the
				// file starts with a byte-order mark, since detection is on, and the writer is
				// cleared so only one stream is set.
				if (Mode == 55217)
				{
					// If a stream constructor throws, for example on a missing file when reading,
					// the exception leaves Open before t.Mode is set.
					t.Reader = new StreamReader(t.Filename, Delphi.Units.System.AnsiEncoding, true);
					t.Writer = null;
				}
				else if ((Mode & 55218) == 55218)
				{
					// Any Mode containing all of 55218's bits takes this branch: 55219 & 55218 is
					// 55218, so 55219 opens with append set, and 55218 itself opens with append
					// clear, overwriting the file. A Mode matching neither branch still becomes
					// t.Mode below with the streams untouched.
					t.Writer = new StreamWriter(t.Filename, Mode == 55219);
					t.Reader = null;
				}
				// Result is never changed above, so Mode is always updated once the outer test
				// passes.
				if (Result == 0)
				{
					t.Mode = Mode;
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Closes the underlying stream of whichever reader or writer is set, then always resets t
		/// to mode 55216 with no streams and returns 0, so a second call only repeats the reset.
		/// </summary>
		public int Close(Borland.Delphi.Text t)
		{
			if (t.Reader != null)
			{
				((StreamReader) t.Reader).BaseStream.Close();
			}
			if (t.Writer != null)
			{
				((StreamWriter) t.Writer).BaseStream.Close();
			}
			t.Reader = null;
			t.Writer = null;
			t.Mode = 55216;
			return 0;
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class TextDeviceFactoryClass : ObjectClass
		{
			public static TextDeviceFactoryClass TextDeviceFactoryClassInstance = new TextDeviceFactoryClass();
			
			public TextDeviceFactoryClass()
			{
				FInstanceTypeHandle = typeof(TextDeviceFactory).TypeHandle;
			}
			
			static TextDeviceFactoryClass()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TextDeviceFactory).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				return new TextDeviceFactory();
			}
		}
	}
}
