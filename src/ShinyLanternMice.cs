using System.Security;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using UnityEngine;

[module: UnverifiableCode]
#pragma warning disable CS0618
[assembly: SecurityPermission(SecurityAction.RequestMinimum, SkipVerification = true)]
#pragma warning restore CS0618
