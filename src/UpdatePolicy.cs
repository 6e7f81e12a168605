/*
 * Update policy options, written in manifests by name.
 */
namespace GarlaTo.Host.Models;

public enum UpdatePolicy { Optional, Mandatory, Windowed }
