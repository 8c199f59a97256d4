// Stand-in of the Android platform written for this project: the Java.Lang, Java.IO and Java.Util types the app uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Android.Runtime;

namespace Java.Lang
{
    /// <summary>Base of every platform object. Boxed numbers convert back with explicit casts.</summary>
    public class Object : IDisposable
    {
        public Object()
        {
        }

        /// <summary>
        /// The reference and ownership arguments are ignored in this stub, whereas the
        /// Xamarin.Android constructor binds the new wrapper to that existing Java object.
        /// </summary>
        protected Object(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// This stub has nothing to release, whereas in Xamarin.Android disposing releases the
        /// wrapper's JNI reference to the Java object.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        public static explicit operator int(Object value) => Convert.ToInt32(((Number)value).Value);

        public static explicit operator float(Object value) => Convert.ToSingle(((Number)value).Value);

        public static explicit operator long(Object value) => Convert.ToInt64(((Number)value).Value);

        public static explicit operator double(Object value) => Convert.ToDouble(((Number)value).Value);
    }

    public interface ICharSequence : IEnumerable<char>
    {
        char CharAt(int index);

        int Length();

        string ToString();
    }

    public sealed class String : Object, ICharSequence
    {
        private readonly string value;

        public String(string value)
        {
            this.value = value ?? string.Empty;
        }

        public char CharAt(int index) => value[index];

        public int Length() => value.Length;

        public override string ToString() => value;

        public IEnumerator<char> GetEnumerator() => value.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => value.GetEnumerator();
    }

    public abstract class Number : Object
    {
        internal abstract object Value { get; }

        /// <summary>
        /// This stub formats with .NET rules, so a Float of 1 prints "1", whereas Java's
        /// Float.toString gives "1.0".
        /// </summary>
        public override string ToString() => Convert.ToString(Value, CultureInfo.InvariantCulture);
    }

    public sealed class Integer : Number
    {
        private readonly int value;

        public Integer(int value)
        {
            this.value = value;
        }

        internal override object Value => value;
    }

    public sealed class Float : Number
    {
        private readonly float value;

        public Float(float value)
        {
            this.value = value;
        }

        internal override object Value => value;
    }

    /// <summary>The Java name of a C# type: [Register], [Activity(Name)], [Application(Name)], else lowercase namespace and class name.</summary>
    public sealed class Class : Object
    {
        private Class(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public string SimpleName => Name.Substring(Name.LastIndexOf('.') + 1);

        public static Class FromType(Type type) => new Class(Android.Host.JavaTypes.NameOf(type));
    }

    public class Throwable : System.Exception
    {
        public Throwable()
        {
        }

        public Throwable(string message) : base(message)
        {
        }

        public Throwable(string message, System.Exception cause) : base(message, cause)
        {
        }
    }

    public class Exception : Throwable
    {
        public Exception()
        {
        }

        public Exception(string message) : base(message)
        {
        }

        public Exception(string message, System.Exception cause) : base(message, cause)
        {
        }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException()
        {
        }

        public RuntimeException(string message) : base(message)
        {
        }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException(string message) : base(message)
        {
        }
    }

    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException(string message) : base(message)
        {
        }
    }

    public class NullPointerException : RuntimeException
    {
    }

    public class IndexOutOfBoundsException : RuntimeException
    {
        public IndexOutOfBoundsException(string message) : base(message)
        {
        }
    }
}

namespace Java.IO
{
    public class IOException : Java.Lang.Exception
    {
        public IOException()
        {
        }

        public IOException(string message) : base(message)
        {
        }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message)
        {
        }
    }

    /// <summary>A path on the phone; the phone's files are real files under its data folder.</summary>
    public class File : Java.Lang.Object
    {
        public static readonly string Separator = "/";

        public File(string path)
        {
            Path = path;
        }

        public File(File parent, string child) : this(System.IO.Path.Combine(parent.Path, child))
        {
        }

        public File(string parent, string child) : this(System.IO.Path.Combine(parent, child))
        {
        }

        public string Path { get; }

        public string AbsolutePath => System.IO.Path.GetFullPath(Path);

        public string Name => System.IO.Path.GetFileName(Path);

        public bool Exists() => System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);

        public bool IsDirectory => System.IO.Directory.Exists(Path);

        public bool Mkdir()
        {
            var parent = System.IO.Path.GetDirectoryName(AbsolutePath);
            if (Exists() || !System.IO.Directory.Exists(parent))
            {
                return false;
            }

            System.IO.Directory.CreateDirectory(Path);
            return true;
        }

        /// <summary>
        /// Only plain files are deleted here, and a directory gives false, whereas Java's
        /// File.delete also removes an empty directory.
        /// </summary>
        public bool Delete()
        {
            if (System.IO.File.Exists(Path))
            {
                System.IO.File.Delete(Path);
                return true;
            }

            return false;
        }

        /// <summary>Renames like rename(2): an existing file at the target is replaced.</summary>
        public bool RenameTo(File dest)
        {
            try
            {
                if (System.IO.Directory.Exists(Path))
                {
                    System.IO.Directory.Move(Path, dest.Path);
                }
                else
                {
                    System.IO.File.Move(Path, dest.Path, true);
                }

                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public override string ToString() => Path;
    }
}

namespace Java.Util
{
    /// <summary>The phone's language, which is the culture the host program runs with.</summary>
    public sealed class Locale : Java.Lang.Object
    {
        private readonly CultureInfo culture;

        private Locale(CultureInfo culture)
        {
            this.culture = culture;
        }

        public static Locale Default => new Locale(CultureInfo.CurrentUICulture);

        public string Language => culture.TwoLetterISOLanguageName;

        public override string ToString() => culture.Name.Replace('-', '_');
    }
}
