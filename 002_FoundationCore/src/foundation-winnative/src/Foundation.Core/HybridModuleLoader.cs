/*
 * Collects module instances in a map keyed by module id, filled directly through RegisterModule,
 * by scanning given assemblies, or by loading matching DLLs from one folder. Both discovery paths
 * go through RegisterAssemblyModules, which keeps concrete types assignable to IFoundationModule,
 * builds each with the optional factory or a parameterless constructor, and passes it to
 * RegisterModule. A later registration with the same id replaces the earlier one. Load and
 * construction failures are swallowed, so the returned counts include only instances actually
 * built and registered.
 */
using System.Reflection;
using Foundation.Core.Contracts;

namespace Foundation.Core;

public sealed record DiscoveredModuleRecord(
    string ModuleId,
    string DisplayName,
    ModuleType ModuleType,
    string Category,
    string IconName,
    string AssemblyName,
    IFoundationModule Instance);

/// <summary>Discovers modules from assemblies and optional sidecar DLL folders.</summary>
public sealed class HybridModuleLoader
{
    /// <summary>
    /// Ids compare ignoring case, so "Tools" and "tools" name the same module.
    /// </summary>
    private readonly Dictionary<string, DiscoveredModuleRecord> _modules =
        new(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Each read builds a new sorted list, ordered by category and then by display name, both
    /// ignoring case.
    /// </summary>
    public IReadOnlyList<DiscoveredModuleRecord> Modules =>
        _modules.Values
            .OrderBy(m => m.Category, StringComparer.OrdinalIgnoreCase)
            .ThenBy(m => m.DisplayName, StringComparer.OrdinalIgnoreCase)
            .ToList();

    public void RegisterModule(IFoundationModule module, string? assemblyName = null)
    {
        ArgumentNullException.ThrowIfNull(module);
        ArgumentException.ThrowIfNullOrWhiteSpace(module.ModuleId);
        // The assembly name falls back to the module type's own assembly name, and then to
        // "InProcess" if that name is null.
        var record = new DiscoveredModuleRecord(
            module.ModuleId,
            module.DisplayName,
            module.ModuleType,
            module.Category,
            module.IconName,
            assemblyName ?? module.GetType().Assembly.GetName().Name ?? "InProcess",
            module);
        // Indexer assignment, so a repeated id overwrites the earlier record instead of throwing.
        _modules[module.ModuleId] = record;
    }

    public int DiscoverFromAssemblies(
        IEnumerable<Assembly> assemblies,
        Func<Type, IFoundationModule?>? factory = null)
    {
        ArgumentNullException.ThrowIfNull(assemblies);
        var count = 0;
        foreach (var assembly in assemblies)
        {
            // The total counts every registration, including ones that replaced a module already
            // held under the same id.
            count += RegisterAssemblyModules(assembly, factory);
        }

        return count;
    }

    /// <summary>
    /// Loads <c>*.Module.*.dll</c> from <paramref name="modulesDirectory"/>.
    /// </summary>
    public int DiscoverExternalDllModules(
        string? modulesDirectory,
        string filePattern = "*.Module.*.dll",
        Func<Type, IFoundationModule?>? factory = null)
    {
        // A blank or missing folder yields 0 instead of throwing.
        if (string.IsNullOrWhiteSpace(modulesDirectory) || !Directory.Exists(modulesDirectory))
        {
            return 0;
        }

        var count = 0;
        foreach (var file in Directory.EnumerateFiles(modulesDirectory, filePattern, SearchOption.TopDirectoryOnly))
        {
            try
            {
                // Only files directly in the folder are tried; one that fails to load is skipped
                // by the catch below, and the rest are still loaded.
                var asm = Assembly.LoadFrom(Path.GetFullPath(file));
                count += RegisterAssemblyModules(asm, factory);
            }
            catch
            {
                // Ignore invalid sidecar assemblies so host startup remains resilient.
            }
        }

        return count;
    }

    public IFoundationModule? TryGetModule(string moduleId)
    {
        if (string.IsNullOrWhiteSpace(moduleId))
        {
            return null;
        }

        // The query id is trimmed before lookup, and the lookup ignores case.
        return _modules.TryGetValue(moduleId.Trim(), out var rec) ? rec.Instance : null;
    }

    public IReadOnlyList<SchemaSettingDescriptor> GetAggregatedSettingsSchema()
    {
        var list = new List<SchemaSettingDescriptor>();
        // Walks the sorted Modules list, so schema entries come out grouped in category and
        // display-name order; a module whose schema is null adds nothing.
        foreach (var rec in Modules)
        {
            if (rec.Instance.SettingsSchema is { } schema)
            {
                list.AddRange(schema);
            }
        }

        return list;
    }

    private int RegisterAssemblyModules(Assembly assembly, Func<Type, IFoundationModule?>? factory)
    {
        var count = 0;
        Type[] types;
        try
        {
            types = assembly.GetExportedTypes();
        }
        catch (ReflectionTypeLoadException rtle)
        {
            // The exception still carries the types that did load, with nulls in place of the ones
            // that failed; the nulls are dropped and the rest are scanned.
            types = rtle.Types.Where(t => t != null).Cast<Type>().ToArray();
        }
        catch
        {
            // Any other failure means this assembly contributes no modules.
            return 0;
        }

        foreach (var type in types)
        {
            if (type.IsAbstract || type.IsInterface || !typeof(IFoundationModule).IsAssignableFrom(type))
            {
                continue;
            }

            try
            {
                IFoundationModule? instance = factory?.Invoke(type);
                // If there is no factory or it returns null, a parameterless constructor is tried;
                // a type with neither is skipped without error.
                if (instance == null && type.GetConstructor(Type.EmptyTypes) != null)
                {
                    instance = Activator.CreateInstance(type) as IFoundationModule;
                }

                if (instance != null)
                {
                    // The scanned assembly's name is stored, rather than letting RegisterModule
                    // derive it from the instance type.
                    RegisterModule(instance, assembly.GetName().Name);
                    count++;
                }
            }
            catch
            {
                // Skip modules that cannot be constructed (missing deps, etc.).
            }
        }

        return count;
    }
}
