/*
 * Describes how an object exposes its extensions: OID sets split by criticality, and lookup of one
 * extension's raw octet-string value.
 */
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Utilities.Collections;

namespace Org.BouncyCastle.X509
{
    public interface IX509Extension
    {
        ISet GetCriticalExtensionOids();

        ISet GetNonCriticalExtensionOids();

        [System.Obsolete("Use version taking a DerObjectIdentifier instead")]
		Asn1OctetString GetExtensionValue(
			string oid);

		Asn1OctetString GetExtensionValue(
			DerObjectIdentifier oid);
    }
}
