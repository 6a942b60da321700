// Stand-in for the GallaTor framework: mapping profiles and the mapper that runs them.
using GallaTor.Domain;
using GallaTor.Domain.DataModels;

namespace GallaTor.Mapping;

public enum ProfileMode
{
    OneWay,
    TwoWay,
}

public interface IMapper
{
    TDestination Map<TDestination>(object source);
}

public interface IMappingProfile
{
    bool TryMap(IMapper mapper, object source, Type destinationType, out object? destination);
}

public abstract class MappingProfile<TSource, TDestination> : IMappingProfile
{
    private readonly ProfileMode _mode;

    protected MappingProfile(ProfileMode mode)
    {
        _mode = mode;
    }

    public bool TryMap(IMapper mapper, object source, Type destinationType, out object? destination)
    {
        if (source is TSource from && destinationType == typeof(TDestination))
        {
            destination = ProcessMap(mapper, from);
            return true;
        }
        if (_mode == ProfileMode.TwoWay && source is TDestination back && destinationType == typeof(TSource))
        {
            destination = ProcessMapBack(mapper, back);
            return true;
        }
        destination = null;
        return false;
    }

    protected abstract TDestination ProcessMap(IMapper mapper, TSource source);

    protected abstract TSource ProcessMapBack(IMapper mapper, TDestination source);

    /// <summary>
    /// Builds the data model from the source record as from a row: its members carry the column names.
    /// </summary>
    protected TModel BuildDataModel<TKey, TModel>(object source)
        where TKey : IDataModelKey
        where TModel : DataModelUserTracking<TKey, TModel>
        => Rows.Build<TModel>(source);
}

public sealed class Mapper : IMapper
{
    private readonly IMappingProfile[] _profiles;

    public Mapper(params IMappingProfile[] profiles)
    {
        _profiles = profiles;
    }

    public TDestination Map<TDestination>(object source)
    {
        foreach (var profile in _profiles)
        {
            if (profile.TryMap(this, source, typeof(TDestination), out var destination))
            {
                return (TDestination)destination!;
            }
        }
        throw new InvalidOperationException($"No profile maps {source.GetType().Name} to {typeof(TDestination).Name}.");
    }
}
