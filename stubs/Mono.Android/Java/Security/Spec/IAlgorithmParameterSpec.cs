// Stand-in for Java's java.security.spec.AlgorithmParameterSpec: parameters for a key pair generator.
namespace Java.Security.Spec
{
    public partial interface IAlgorithmParameterSpec
    {
    }
}
