/*
 * Keeps a named tree of loggers in a synchronized Hashtable keyed by LoggerNameKey. Each entry is
 * either a Logger or a PendingChildLoggers placeholder for a dotted name that has descendants but
 * no logger yet. GetOrCreateLogger builds loggers through an ILoggerFactory, links each to its
 * nearest existing ancestor or to a lazily built root, and re-parents waiting children when a
 * placeholder is replaced. Attaching appenders and XML configuration both run with LogLog messages
 * captured, then mark the repository configured and raise a change event. ImpersonationSource logs
 * on a Windows user or reverts to the process identity and returns a disposable scope that undoes
 * the impersonation.
 */
using System;
using System.Collections;
using System.Security.Principal;
using System.Xml;
using App;
using ConfigTables;
using Effects;
using Game.Util;
using Localization;
using ILogger = ConfigTables.ILogger;

namespace Configuration
{
  public partial class LoggerHierarchy : LoggerRepositoryBase, IAppenderAttachable, IXmlConfigurable
  {
    /// <summary>
    /// Passed to LogLog as the source type of diagnostic messages.
    /// </summary>
    private static readonly Type declaringType;

    private ILoggerFactory defaultFactory;
    /// <summary>
    /// Values are either Logger or PendingChildLoggers, so every reader type-checks each entry, as
    /// GetAllLoggers and GetOrCreateLogger do.
    /// </summary>
    private Hashtable loggers;
    /// <summary>
    /// Built on the first call to GetRootLogger, not in the constructor, and never stored in the
    /// loggers table.
    /// </summary>
    private Logger root;
    private bool configured;
    private SceneEventHandler loggerCreated;

    public LoggerHierarchy() : this(new DefaultLoggerFactory())
    {
    }
    
    public LoggerHierarchy(PropertyMap properties) : this(properties, new DefaultLoggerFactory())
    {
    }
    
    public LoggerHierarchy(ILoggerFactory loggerFactory) : this(new PropertyMap(), loggerFactory)
    {
    }
    
    /// <summary>
    /// Every other constructor chains here; a null factory throws before any state is set.
    /// </summary>
    public LoggerHierarchy(PropertyMap properties, ILoggerFactory loggerFactory) : base(properties)
    {
      if (loggerFactory == null)
      {
        throw new System.ArgumentNullException(StringTable.GetString3243());
      }
      defaultFactory = loggerFactory;
      loggers = Hashtable.Synchronized(new Hashtable());
    }
    
    static LoggerHierarchy()
    {
      declaringType = typeof(LoggerHierarchy);
    }
    
    /// <summary>
    /// Add and remove accessors for the delegate that OnLoggerCreated invokes after each new
    /// logger.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void AddLoggerCreated(SceneEventHandler value)
    {
      loggerCreated = (SceneEventHandler)System.Delegate.Combine(loggerCreated, value);
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveLoggerCreated(SceneEventHandler value)
    {
      loggerCreated = (SceneEventHandler)System.Delegate.Remove(loggerCreated, value);
    }
    
    /// <summary>
    /// The explicit interface members forward to the protected AttachAppenders and
    /// ConfigureAppenders.
    /// </summary>
    void IAppenderAttachable.AddAppender(IAppender appender)
    {
      this.AttachAppenders(new IAppender[]{ appender });
    }
    
    void IAppenderAttachable.AddAppender(params IAppender[] appenders)
    {
      this.AttachAppenders(appenders);
    }
    
    void IXmlConfigurable.Configure(System.Xml.XmlElement element)
    {
      this.ConfigureAppenders(element);
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    public bool IsConfigured()
    {
      return configured;
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    public void SetConfigured(bool value)
    {
      configured = value;
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    public Logger GetRootLogger()
    {
      // Double-checked locking on this: the outer test skips the lock once root exists, and the
      // inner test stops two threads from each building a root. The root is created with a null
      // name.
      if (root == null)
      {
        lock (this)
        {
          if (root == null)
          {
            Logger rootLogger = defaultFactory.CreateLogger(this, null);
            rootLogger.SetHierarchy(this);
            root = rootLogger;
          }
        }
      }
      return root;
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    public ILoggerFactory GetLoggerFactory()
    {
      return defaultFactory;
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    public void SetLoggerFactory(ILoggerFactory value)
    {
      if (value == null)
      {
        throw new System.ArgumentNullException(StringTable.GetText360());
      }
      defaultFactory = value;
    }
    
    public override ILogger FindLogger(string name)
    {
      if (name == null)
      {
        throw new System.ArgumentNullException(StringTable.GetText251());
      }
      // Returns null both for unknown names and for names that only hold a placeholder, since the
      // cast to Logger fails on PendingChildLoggers.
      return loggers[new LoggerNameKey(name)] as Logger;
    }
    
    public override ILogger[] GetAllLoggers()
    {
      // Placeholders are skipped, so the result can be shorter than loggers.Count; the root is
      // never in the table and so never included.
      System.Collections.ArrayList loggerList = new System.Collections.ArrayList(loggers.Count);
      foreach (object node in loggers.Values)
      {
        if (node is Logger)
        {
          loggerList.Add(node);
        }
      }
      return (Logger[])loggerList.ToArray(typeof(Logger));
    }
    
    public override ILogger GetLogger(string name)
    {
      if (name == null)
      {
        throw new System.ArgumentNullException(StringTable.GetText251());
      }
      return GetOrCreateLogger(name, defaultFactory);
    }
    
    public override void Shutdown()
    {
      // Every appender is closed first, root then each logger, and only then is anything reset;
      // the per-logger part runs under the table lock so the snapshot matches the table.
      LogLog.Debug(declaringType, StringTable.GetString3244() + GetName() + StringTable.GetText135());
      GetRootLogger().CloseNestedAppenders();
      lock (loggers)
      {
        ILogger[] currentLoggers = GetAllLoggers();
        foreach (Logger logger in currentLoggers)
        {
          logger.CloseNestedAppenders();
        }
        GetRootLogger().Reset();
        foreach (Logger logger in currentLoggers)
        {
          logger.Reset();
        }
      }
      base.Shutdown();
    }
    
    public override void Reconfigure()
    {
      // Root level and threshold come back from the level map, falling back to Debug and All.
      // Shutdown runs while this lock on loggers is held, and C# locks are reentrant, so its own
      // lock on the same table does not deadlock. Each logger then has its level cleared to null
      // and additivity set true.
      GetRootLogger().SetLevel(GetLevelMap().LookupWithDefault(Level.Debug));
      SetThreshold(GetLevelMap().LookupWithDefault(Level.All));
      lock (loggers)
      {
        Shutdown();
        ILogger[] currentLoggers = GetAllLoggers();
        foreach (Logger logger in currentLoggers)
        {
          logger.SetLevel(null);
          logger.SetAdditivity(true);
        }
      }
      base.Reconfigure();
      OnConfigurationChanged(null);
    }
    
    public override void Log(LogEntry logEvent)
    {
      if (logEvent == null)
      {
        throw new System.ArgumentNullException(StringTable.GetString3245());
      }
      // An entry for a name never seen before creates and links that logger first, then appends to
      // it.
      GetOrCreateLogger(logEvent.GetLoggerName(), defaultFactory).Append(logEvent);
    }
    
    public override IAppender[] GetAllAppenders()
    {
      ArrayList appenders = new ArrayList();
      // One shared list gathers appenders from the root first, then from every real logger
      // returned by GetAllLoggers.
      CollectAppenders(appenders, GetRootLogger());
      foreach (Logger logger in GetAllLoggers())
      {
        CollectAppenders(appenders, logger);
      }
      return (IAppender[])appenders.ToArray(typeof(IAppender));
    }
    
    /// <summary>
    /// Adds an appender only if it is absent, and when it is itself a registry also collects its
    /// nested appenders. The Contains check keeps an appender reached twice, or a registry that
    /// leads back to itself, from being added or walked again.
    /// </summary>
    private static void CollectAppender(ArrayList appenders, IAppender appender)
    {
      if (!appenders.Contains(appender))
      {
        appenders.Add(appender);
        IAppenderRegistry container = appender as IAppenderRegistry;
        if (container != null)
        {
          CollectAppenders(appenders, container);
        }
      }
    }
    
    protected void AttachAppenders(params IAppender[] appenders)
    {
      ArrayList configurationMessages = new ArrayList();
      // LogLog output produced while appenders attach to the root is captured into
      // configurationMessages, which are then stored and passed with the change event.
      using (new LogLog.SuppressionScope(configurationMessages))
      {
        foreach (IAppender appender in appenders)
        {
          GetRootLogger().AddAppender(appender);
        }
      }
      SetRepositoryConfigured(true);
      SetConfigurationMessages(configurationMessages);
      OnConfigurationChanged(new AppenderAttachedEventArgs(configurationMessages));
    }
    
    protected void ConfigureAppenders(XmlElement element)
    {
      ArrayList configurationMessages = new ArrayList();
      using (new LogLog.SuppressionScope(configurationMessages))
      {
        // Same capture pattern as AttachAppenders, with an XmlConfigurator over this repository
        // reading the element.
        XmlConfigurator configurator = new XmlConfigurator(this);
        configurator.Configure(element);
      }
      SetRepositoryConfigured(true);
      SetConfigurationMessages(configurationMessages);
      OnConfigurationChanged(new AppenderAttachedEventArgs(configurationMessages));
    }
    
    public bool IsEnabledFor(Level level)
    {
      if (level == null)
      {
        throw new System.ArgumentNullException(StringTable.GetText254());
      }
      // Before configuration every level is enabled; afterwards a level passes unless the
      // threshold is above it, so a level equal to the threshold passes.
      if (IsRepositoryConfigured())
      {
        return !(GetThreshold() > level);
      }
      return true;
    }
    
    public void ClearLoggers()
    {
      // Drops all loggers and placeholders; the root field is left as it is.
      loggers.Clear();
    }
    
    public Logger GetOrCreateLogger(string name, ILoggerFactory factory)
    {
      if (name == null)
      {
        throw new System.ArgumentNullException(StringTable.GetText251());
      }
      if (factory == null)
      {
        throw new System.ArgumentNullException(StringTable.GetString3246());
      }
      // Three cases under the lock: no entry creates a logger and links it to its parents, an
      // existing Logger is returned as is, and a placeholder is replaced by a new logger that
      // takes over its waiting children. Any other entry type returns null.
      LoggerNameKey key = new LoggerNameKey(name);
      lock (loggers)
      {
        Logger logger = null;
        object node = loggers[key];
        if (node == null)
        {
          logger = factory.CreateLogger(this, name);
          logger.SetHierarchy(this);
          loggers[key] = logger;
          UpdateParents(logger);
          // Raised while the loggers lock is still held, so handlers run inside it.
          OnLoggerCreated(logger);
          return logger;
        }
        Logger existing = node as Logger;
        if (existing != null)
        {
          return existing;
        }
        PendingChildLoggers pending = node as PendingChildLoggers;
        if (pending != null)
        {
          logger = factory.CreateLogger(this, name);
          logger.SetHierarchy(this);
          loggers[key] = logger;
          // UpdateChildren may set the new logger's parent from a child's old parent;
          // UpdateParents runs afterwards and sets it again from the walk over the name's
          // prefixes, so the walk has the last word.
          UpdateChildren(pending, logger);
          UpdateParents(logger);
          OnLoggerCreated(logger);
          return logger;
        }
        return null;
      }
    }
    
    protected virtual void OnLoggerCreated(Logger log)
    {
      // The delegate is copied to a local so a concurrent removal cannot null it between the check
      // and the call.
      SceneEventHandler handler = loggerCreated;
      if (handler != null)
      {
        handler(this, new LoggerCreatedEventArgs(log));
      }
    }
    
    /// <summary>
    /// Walks the dotted prefixes from longest to shortest; for "a.b.c" it checks "a.b" and then
    /// "a". A missing prefix gets a new placeholder holding this logger, and an existing
    /// placeholder gets the logger added. The first real Logger found becomes the parent and ends
    /// the walk; if none is found, the root becomes the parent.
    /// </summary>
    private void UpdateParents(Logger log)
    {
      string loggerName = log.Name();
      int length = loggerName.Length;
      bool parentFound = false;
      int index = loggerName.LastIndexOf('.', length - 1);
      while (index >= 0)
      {
        string name = loggerName.Substring(0, index);
        LoggerNameKey key = new LoggerNameKey(name);
        object node = loggers[key];
        if (node == null)
        {
          PendingChildLoggers value = new PendingChildLoggers(log);
          loggers[key] = value;
        }
        else
        {
          Logger parent = node as Logger;
          if (parent != null)
          {
            parentFound = true;
            log.SetParent(parent);
            break;
          }
          PendingChildLoggers pending = node as PendingChildLoggers;
          if (pending != null)
          {
            pending.Add(log);
          }
          else
          {
            LogLog.Error(declaringType, StringTable.GetString3247() + node.GetType() + StringTable.GetString3248(), new ErrorException());
          }
        }
        // A dot at index 0 yields an empty prefix; breaking here avoids calling LastIndexOf with a
        // start of -1, which throws on a non-empty string.
        if (index == 0)
        {
          break;
        }
        index = loggerName.LastIndexOf('.', index - 1);
      }
      if (!parentFound)
      {
        log.SetParent(GetRootLogger());
      }
    }
    
    /// <summary>
    /// Each waiting child whose current parent's name does not start with the new logger's name
    /// gets the new logger slotted in between. Example: child "a.b.c" sits under "a"; creating
    /// "a.b" gives "a.b" the parent "a" and "a.b.c" the parent "a.b". A child already under "a.b.x"
    /// keeps its parent.
    /// </summary>
    private static void UpdateChildren(PendingChildLoggers children, Logger log)
    {
      for (int i = 0; i < children.Count; i++)
      {
        Logger child = (Logger)children[i];
        if (!child.GetParent().Name().StartsWith(log.Name()))
        {
          log.SetParent(child.GetParent());
          child.SetParent(log);
        }
      }
    }
    
    internal void SetLevel(LevelRequest request)
    {
      if (request == null)
      {
        throw new System.ArgumentNullException(StringTable.GetString3249());
      }
      if (request.GetLoggerName() == null)
      {
        throw new System.ArgumentNullException(StringTable.GetString3250());
      }
      // A level of -1, the LevelRequest default, means none was given: the level is looked up in
      // the level map by the request's logger name, and a missing entry throws.
      if (request.GetLevel() == -1)
      {
        Level level = GetLevelMap().Lookup(request.GetLoggerName());
        if (level == null)
        {
          throw new System.InvalidOperationException(StringTable.GetString3251() + request.GetLoggerName() + StringTable.GetString3252());
        }
        request.SetLevel(level.GetValue());
      }
      GetLevelMap().Add(request.GetLoggerName(), request.GetLevel(), request.GetValue());
    }
    
    internal void EmitLoggingEvent(LoggingEventRecord record)
    {
      if (record == null)
      {
        throw new System.ArgumentNullException(StringTable.GetString3253());
      }
      if (record.GetKey() == null)
      {
        throw new System.ArgumentNullException(StringTable.GetString3254());
      }
      // Stores the record's value under its key in the repository properties; only the record and
      // key are checked for null, not the value.
      GetProperties().Set(record.GetKey(), record.GetValue());
    }

    /// <summary>
    /// Carries a logger name, level and string value into SetLevel; level starts at -1 to mean
    /// unset.
    /// </summary>
    internal class LevelRequest
    {
      private int level;
      private string loggerName;
      private string value;

      public LevelRequest()
      {
        level = -1;
      }

      [System.Runtime.CompilerServices.SpecialName]
      public int GetLevel()
      {
        return level;
      }

      [System.Runtime.CompilerServices.SpecialName]
      public void SetLevel(int newLevel)
      {
        level = newLevel;
      }

      [System.Runtime.CompilerServices.SpecialName]
      public string GetLoggerName()
      {
        return loggerName;
      }

      [System.Runtime.CompilerServices.SpecialName]
      public void SetLoggerName(string newName)
      {
        loggerName = newName;
      }

      [System.Runtime.CompilerServices.SpecialName]
      public string GetValue()
      {
        return value;
      }

      [System.Runtime.CompilerServices.SpecialName]
      public void SetValue(string newValue)
      {
        value = newValue;
      }

      public override string ToString()
      {
        return StringTable.GetString3309() + level + StringTable.GetString3310() + loggerName + StringTable.GetString3311() + value + StringTable.GetText273();
      }
    }
  }
}

namespace Effects
{
  public partial class ImpersonationSource : RepositoryBase, IActivatable
  {
    private ImpersonationMode mode;
    private string userName;
    private string domain;
    private string password;
    private WindowsIdentity identity;

    /// <summary>
    /// The domain defaults to this machine's name, so User mode works once user name and password
    /// are set.
    /// </summary>
    public ImpersonationSource()
    {
      domain = global::System.Environment.MachineName;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public ImpersonationMode GetMode()
    {
      return mode;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetMode(ImpersonationMode value)
    {
      mode = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetUserName()
    {
      return userName;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetUserName(string value)
    {
      userName = value;
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    public string GetDomain()
    {
      return domain;
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    public void SetDomain(string value)
    {
      domain = value;
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    public void SetPassword(string value)
    {
      password = value;
    }

    /// <summary>
    /// Only User mode does anything here: it requires user name, domain and password to be non-null
    /// and logs on once, keeping the identity for Impersonate.
    /// </summary>
    public void Activate()
    {
      if (mode == ImpersonationMode.User)
      {
        if (userName == null)
        {
          throw new System.ArgumentNullException(StringTable.GetString1499());
        }
        if (domain == null)
        {
          throw new System.ArgumentNullException(StringTable.GetString1500());
        }
        if (password == null)
        {
          throw new System.ArgumentNullException(StringTable.GetString1501());
        }
        identity = CreateIdentity(userName, domain, password);
      }
    }

    /// <summary>
    /// User mode impersonates the identity built by Activate and returns null if Activate has not
    /// built one. Process mode impersonates a zero token, which reverts the thread to the process
    /// identity. Any other mode returns null. A non-null result must be disposed to end the
    /// impersonation.
    /// </summary>
    public override global::System.IDisposable Impersonate(object state)
    {
      if (mode == ImpersonationMode.User)
      {
        if (identity != null)
        {
          return new ImpersonationScope(identity.Impersonate());
        }
      }
      else if (mode == ImpersonationMode.Process)
      {
        return new ImpersonationScope(global::System.Security.Principal.WindowsIdentity.Impersonate(global::System.IntPtr.Zero));
      }
      return null;
    }

    /// <summary>
    /// Logs on, duplicates the token and wraps the duplicate in a WindowsIdentity, closing both
    /// native handles before returning. A failed logon throws with the error from NativeError; a
    /// failed duplication closes the logon token first and then throws.
    /// </summary>
    private static global::System.Security.Principal.WindowsIdentity CreateIdentity(string username, string domain, string password)
    {
      global::System.IntPtr token = global::System.IntPtr.Zero;
      if (!LogonUser(username, domain, password, 2, 0, ref token))
      {
        NativeError error = NativeError.GetLastError();
        throw new global::System.Exception(StringTable.GetString1502() + username + StringTable.GetString1503() + domain + StringTable.GetString1504() + error.ToString());
      }
      global::System.IntPtr duplicateToken = global::System.IntPtr.Zero;
      if (!DuplicateToken(token, 2, ref duplicateToken))
      {
        NativeError duplicateError = NativeError.GetLastError();
        if (token != global::System.IntPtr.Zero)
        {
          CloseHandle(token);
        }
        throw new global::System.Exception(StringTable.GetString1505() + duplicateError.ToString());
      }
      global::System.Security.Principal.WindowsIdentity result = new global::System.Security.Principal.WindowsIdentity(duplicateToken);
      if (duplicateToken != global::System.IntPtr.Zero)
      {
        CloseHandle(duplicateToken);
      }
      if (token != global::System.IntPtr.Zero)
      {
        CloseHandle(token);
      }
      return result;
    }

    /// <summary>
    /// Holds the impersonation context so that disposing the scope, for example in a using block,
    /// undoes it.
    /// </summary>
    private sealed class ImpersonationScope : global::System.IDisposable
    {
      private readonly WindowsImpersonationContext context;

      public ImpersonationScope(WindowsImpersonationContext impersonationContext)
      {
        context = impersonationContext;
      }

      public void Dispose()
      {
        context.Undo();
      }
    }
  }
}
