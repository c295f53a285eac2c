// Stand-in for Java.Interop's peer members: a bound class's constructors, methods and fields called by JNI signature.
using System;

namespace Java.Interop
{
    public interface IJavaPeerable
    {
        JniObjectReference PeerReference { get; }
    }

    public readonly struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }
    }

    // One JNI argument slot; every kind is held in one 64-bit value, as in a jvalue.
    public readonly struct JniArgumentValue
    {
        readonly long value;

        /// <summary>
        /// Only bool, int, long and IntPtr slots can be made here, while the Java.Interop struct
        /// also has constructors for the other primitives and for object references.
        /// </summary>
        public JniArgumentValue(bool value) => this.value = value ? 1 : 0;
        public JniArgumentValue(int value) => this.value = value;
        public JniArgumentValue(long value) => this.value = value;
        public JniArgumentValue(IntPtr value) => this.value = (long) value;
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class)]
    public sealed class JavaTypeParametersAttribute : Attribute
    {
        public JavaTypeParametersAttribute(string[] typeParameters)
        {
            TypeParameters = typeParameters;
        }

        public string[] TypeParameters { get; }
    }

    public sealed class JniType
    {
        public JniType(string name)
        {
            PeerReference = new JniObjectReference(JniVM.NewRef(JniVM.FindClass(name), true));
        }

        public JniObjectReference PeerReference { get; }
    }

    public class JniPeerMembers
    {
        JniType type;

        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            InstanceMethods = new JniInstanceMethods(this);
            StaticMethods = new JniStaticMethods(this);
            StaticFields = new JniStaticFields(this);
        }

        public string JniPeerTypeName { get; }
        public Type ManagedPeerType { get; }
        public JniType JniPeerType => type ??= new JniType(JniPeerTypeName);
        public JniInstanceMethods InstanceMethods { get; }
        public JniStaticMethods StaticMethods { get; }
        public JniStaticFields StaticFields { get; }

        java.lang.Class Class => (java.lang.Class) JniVM.Target(JniPeerType.PeerReference.Handle);

        static(string Name, string Signature) Split(string encodedMember)
        {
            int dot = encodedMember.IndexOf('.');
            return (encodedMember.Substring(0, dot), encodedMember.Substring(dot + 1));
        }

        static JniObjectReference Local(object value) => new JniObjectReference(JniVM.NewRef(value, false));

        public sealed class JniInstanceMethods
        {
            readonly JniPeerMembers members;

            internal JniInstanceMethods(JniPeerMembers members)
            {
                this.members = members;
            }

            // The Java object is made whole here; FinishCreateInstance has nothing left to do.
            public unsafe JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters) =>
                Local(JniVM.NewObject(members.Class, constructorSignature, JniVM.Args(constructorSignature, (long*) parameters)));

            public unsafe void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
            {
            }

            unsafe object Call(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                var(name, signature) = Split(encodedMember);
                return JniVM.Call(JniVM.Target(self.PeerReference.Handle), name, signature, JniVM.Args(signature, (long*) parameters));
            }

            /// <summary>
            /// Nonvirtual calls here go through the same lookup as virtual ones, by the object
            /// itself, and members.Class is not consulted; Java.Interop's nonvirtual invoke runs
            /// the method as declared in this peer's class, skipping overrides.
            /// </summary>
            public unsafe JniObjectReference InvokeNonvirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Local(Call(encodedMember, self, parameters));
            public unsafe void InvokeNonvirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call(encodedMember, self, parameters);
            public unsafe bool InvokeNonvirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (bool) Call(encodedMember, self, parameters);
            public unsafe int InvokeNonvirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (int) Call(encodedMember, self, parameters);
            public unsafe long InvokeNonvirtualInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (long) Call(encodedMember, self, parameters);
            public unsafe void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call(encodedMember, self, parameters);
            public unsafe void InvokeAbstractVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call(encodedMember, self, parameters);
            public unsafe long InvokeAbstractInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (long) Call(encodedMember, self, parameters);
        }

        public sealed class JniStaticMethods
        {
            readonly JniPeerMembers members;

            internal JniStaticMethods(JniPeerMembers members)
            {
                this.members = members;
            }

            unsafe object Call(string encodedMember, JniArgumentValue* parameters)
            {
                var(name, signature) = Split(encodedMember);
                return JniVM.CallStatic(members.Class, name, signature, JniVM.Args(signature, (long*) parameters));
            }

            public unsafe JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => Local(Call(encodedMember, parameters));
            public unsafe void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters) => Call(encodedMember, parameters);
            public unsafe bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters) => (bool) Call(encodedMember, parameters);
        }

        public sealed class JniStaticFields
        {
            readonly JniPeerMembers members;

            internal JniStaticFields(JniPeerMembers members)
            {
                this.members = members;
            }

            public JniObjectReference GetObjectValue(string encodedMember)
            {
                var(name, signature) = Split(encodedMember);
                return Local(JniVM.GetStaticField(members.Class, name, signature));
            }
        }
    }
}
