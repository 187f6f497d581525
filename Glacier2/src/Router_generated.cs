/*
 * Declares the remote interfaces of a session-routing service in the Ice style, plus one data
 * class and one asynchronous call helper. Each service has a Prx interface for callers, with an
 * overload that takes an Ice.Context, and a Del_ interface that declares only the context form.
 * Each also has two servant-side operation interfaces: one receives Ice.Current and the NC_ one
 * does not. Session managers are given a SessionControlPrx, through which a session's string and
 * identity sets (StringSetPrx, IdentitySetPrx) are edited and the session can be ended.
 */
namespace Glacier2
{

public interface PermissionsVerifierPrx : global::Ice.ObjectPrx
{

/// <summary>
/// The plain overload and the one taking an Ice.Context describe the same call; the out parameter
/// gives the caller a text reason alongside the bool result.
/// </summary>
bool checkPermissions(string userId, string password, out string reason);
bool checkPermissions(string userId, string password, out string reason, global::Ice.Context context__);

}

public interface PermissionsVerifierDel_ : global::Ice.ObjectDel_
{

/// <summary>
/// At this layer only the context-taking form is declared.
/// </summary>
bool checkPermissions(string userId, string password, out string reason, global::Ice.Context context__);

}

public interface PermissionsVerifierOperations_
{

/// <summary>
/// Servant implementations receive the Ice.Current of the dispatched request instead of a
/// caller-supplied context; the NC_ interface below declares the same operation without it.
/// </summary>
bool checkPermissions(string userId, string password, out string reason, global::Ice.Current current__);

}

public interface PermissionsVerifierOperationsNC_
{

bool checkPermissions(string userId, string password, out string reason);

}


public interface SSLPermissionsVerifierPrx : global::Ice.ObjectPrx
{

/// <summary>
/// Authorization is decided from the connection details in SSLInfo alone, with no user id or
/// password.
/// </summary>
bool authorize(SSLInfo info, out string reason);
bool authorize(SSLInfo info, out string reason, global::Ice.Context context__);

}

public interface SSLPermissionsVerifierDel_ : global::Ice.ObjectDel_
{

bool authorize(SSLInfo info, out string reason, global::Ice.Context context__);

}

public interface SSLPermissionsVerifierOperations_
{

bool authorize(SSLInfo info, out string reason, global::Ice.Current current__);

}

public interface SSLPermissionsVerifierOperationsNC_
{

bool authorize(SSLInfo info, out string reason);

}


public interface SSLSessionManagerPrx : global::Ice.ObjectPrx
{

/// <summary>
/// Works like SessionManagerPrx.create below but gets SSLInfo instead of a user id, along with the
/// control proxy for the new session.
/// </summary>
Glacier2.SessionPrx create(SSLInfo info, Glacier2.SessionControlPrx control);
Glacier2.SessionPrx create(SSLInfo info, Glacier2.SessionControlPrx control, global::Ice.Context context__);

}

public interface SSLSessionManagerDel_ : global::Ice.ObjectDel_
{

Glacier2.SessionPrx create(SSLInfo info, Glacier2.SessionControlPrx control, global::Ice.Context context__);

}

public interface SSLSessionManagerOperations_
{

Glacier2.SessionPrx create(SSLInfo info, Glacier2.SessionControlPrx control, global::Ice.Current current__);

}

public interface SSLSessionManagerOperationsNC_
{

Glacier2.SessionPrx create(SSLInfo info, Glacier2.SessionControlPrx control);

}


public interface SessionManagerPrx : global::Ice.ObjectPrx
{

Glacier2.SessionPrx create(string userId, Glacier2.SessionControlPrx control);
Glacier2.SessionPrx create(string userId, Glacier2.SessionControlPrx control, global::Ice.Context context__);

}

public interface SessionManagerDel_ : global::Ice.ObjectDel_
{

Glacier2.SessionPrx create(string userId, Glacier2.SessionControlPrx control, global::Ice.Context context__);

}

public interface SessionManagerOperations_
{

Glacier2.SessionPrx create(string userId, Glacier2.SessionControlPrx control, global::Ice.Current current__);

}

public interface SessionManagerOperationsNC_
{

Glacier2.SessionPrx create(string userId, Glacier2.SessionControlPrx control);

}


public interface SessionPrx : global::Ice.ObjectPrx
{

void destroy();
void destroy(global::Ice.Context context__);

}

public interface SessionDel_ : global::Ice.ObjectDel_
{

void destroy(global::Ice.Context context__);

}

public interface SessionOperations_
{

void destroy(global::Ice.Current current__);

}

public interface SessionOperationsNC_
{

void destroy();

}


public interface SessionControlPrx : global::Ice.ObjectPrx
{

/// <summary>
/// These getters return proxies to sets, not their contents, so changes are made by calling add or
/// remove on the returned proxy.
/// </summary>
Glacier2.StringSetPrx categories();
Glacier2.StringSetPrx categories(global::Ice.Context context__);

Glacier2.StringSetPrx adapterIds();
Glacier2.StringSetPrx adapterIds(global::Ice.Context context__);

Glacier2.IdentitySetPrx identities();
Glacier2.IdentitySetPrx identities(global::Ice.Context context__);

void destroy();
void destroy(global::Ice.Context context__);

/// <summary>
/// destroy is the only operation in this file with an asynchronous form; its outcome is reported
/// through the AMI_SessionControl_destroy callback.
/// </summary>
void destroy_async(AMI_SessionControl_destroy cb__);
void destroy_async(AMI_SessionControl_destroy cb__, global::Ice.Context ctx__);

}

public interface SessionControlDel_ : global::Ice.ObjectDel_
{

Glacier2.StringSetPrx categories(global::Ice.Context context__);

Glacier2.StringSetPrx adapterIds(global::Ice.Context context__);

Glacier2.IdentitySetPrx identities(global::Ice.Context context__);

void destroy(global::Ice.Context context__);

}

public interface SessionControlOperations_
{

Glacier2.StringSetPrx categories(global::Ice.Current current__);

Glacier2.StringSetPrx adapterIds(global::Ice.Current current__);

Glacier2.IdentitySetPrx identities(global::Ice.Current current__);

void destroy(global::Ice.Current current__);

}

public interface SessionControlOperationsNC_
{

Glacier2.StringSetPrx categories();

Glacier2.StringSetPrx adapterIds();

Glacier2.IdentitySetPrx identities();

void destroy();

}


public interface StringSetPrx : global::Ice.ObjectPrx
{

/// <summary>
/// The @ prefix lets add, remove and get be used as member names even though they are contextual
/// keywords in C#.
/// </summary>
void @add(string[] additions);
void @add(string[] additions, global::Ice.Context context__);

void @remove(string[] deletions);
void @remove(string[] deletions, global::Ice.Context context__);

/// <summary>
/// Returns the whole set as an array rather than single elements.
/// </summary>
string[] @get();
string[] @get(global::Ice.Context context__);

}

public interface StringSetDel_ : global::Ice.ObjectDel_
{

void @add(string[] additions, global::Ice.Context context__);

void @remove(string[] deletions, global::Ice.Context context__);

string[] @get(global::Ice.Context context__);

}

public interface StringSetOperations_
{

void @add(string[] additions, global::Ice.Current current__);

void @remove(string[] deletions, global::Ice.Current current__);

string[] @get(global::Ice.Current current__);

}

public interface StringSetOperationsNC_
{

void @add(string[] additions);

void @remove(string[] deletions);

string[] @get();

}


/// <summary>
/// Extends Ice.RouterPrx, so a proxy of this type can be passed wherever an Ice router proxy is
/// expected.
/// </summary>
public interface RouterPrx : global::Ice.RouterPrx
{

string getCategoryForClient();
string getCategoryForClient(global::Ice.Context context__);

/// <summary>
/// Password-based session creation; createSessionFromSecureConnection below takes no credentials.
/// </summary>
Glacier2.SessionPrx createSession(string userId, string password);
Glacier2.SessionPrx createSession(string userId, string password, global::Ice.Context context__);

Glacier2.SessionPrx createSessionFromSecureConnection();
Glacier2.SessionPrx createSessionFromSecureConnection(global::Ice.Context context__);

void destroySession();
void destroySession(global::Ice.Context context__);

long getSessionTimeout();
long getSessionTimeout(global::Ice.Context context__);

}

public interface RouterDel_ : global::Ice.RouterDel_
{

string getCategoryForClient(global::Ice.Context context__);

Glacier2.SessionPrx createSession(string userId, string password, global::Ice.Context context__);

Glacier2.SessionPrx createSessionFromSecureConnection(global::Ice.Context context__);

void destroySession(global::Ice.Context context__);

long getSessionTimeout(global::Ice.Context context__);

}

public interface RouterOperations_ : global::Ice.RouterOperations_
{

string getCategoryForClient(global::Ice.Current current__);

Glacier2.SessionPrx createSession(string userId, string password, global::Ice.Current current__);

Glacier2.SessionPrx createSessionFromSecureConnection(global::Ice.Current current__);

void destroySession(global::Ice.Current current__);

long getSessionTimeout(global::Ice.Current current__);

}

public interface RouterOperationsNC_ : global::Ice.RouterOperationsNC_
{

string getCategoryForClient();

Glacier2.SessionPrx createSession(string userId, string password);

Glacier2.SessionPrx createSessionFromSecureConnection();

void destroySession();

long getSessionTimeout();

}


/// <summary>
/// Details of the secure connection a client came in on.
/// </summary>
public class SSLInfo
{
public string remoteHost;
public int remotePort;
public string localHost;
public int localPort;
public string cipher;
public string[] certs;
}

/// <summary>
/// The same add, remove and get shape as StringSetPrx, but with Ice.Identity elements.
/// </summary>
public interface IdentitySetPrx : global::Ice.ObjectPrx
{

void @add(global::Ice.Identity[] additions);
void @add(global::Ice.Identity[] additions, global::Ice.Context context__);

void @remove(global::Ice.Identity[] deletions);
void @remove(global::Ice.Identity[] deletions, global::Ice.Context context__);

global::Ice.Identity[] @get();
global::Ice.Identity[] @get(global::Ice.Context context__);

}

/// <summary>
/// Subclasses implement ice_response for success; failures reach finished__ from the OutgoingAsync
/// base instead.
/// </summary>
public abstract class AMI_SessionControl_destroy : global::IceInternal.OutgoingAsync
{

public abstract void ice_response();

/// <summary>
/// The request is prepared as a Normal-mode "destroy" call with the given context and then sent. If
/// preparing throws a LocalException, the exception goes to finished__ and send__ is never reached.
/// </summary>
public void invoke__(global::Ice.ObjectPrx prx__, AMI_SessionControl_destroy cb__, global::Ice.Context ctx__)
{
try
{
prepare__(prx__, "destroy", global::Ice.OperationMode.Normal, ctx__);
// destroy has no arguments, so the encapsulation is closed with nothing written into it.
os__.endWriteEncaps();
}
catch(global::Ice.LocalException ex__)
{
finished__(ex__);
return;
}
send__();
}

/// <summary>
/// ok__ false means the reply carries an exception, which is__.throwException raises here.
/// </summary>
protected override void response__(bool ok__)
{
try
{
if(!ok__)
{
try
{
is__.throwException();
}
catch(global::Ice.UserException ex__)
{
// Any UserException is wrapped in UnknownUserException, a LocalException, so the outer catch sends
// it to finished__ like any other failure.
throw new global::Ice.UnknownUserException(ex__);
}
}
}
catch(global::Ice.LocalException ex__)
{
finished__(ex__);
return;
}
// Reached only when no exception was passed to finished__ above.
ice_response();
}

}

}
