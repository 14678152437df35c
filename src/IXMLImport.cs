/*
 * Contract for objects with Import and Export operations that each report success as a bool.
 */
using UnityEngine;

public interface IXMLImport
{
    bool Import();

    bool Export();
}
